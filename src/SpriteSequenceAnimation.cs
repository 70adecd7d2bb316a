/*
 * Drives a SpriteRenderer through the sprites array, advancing one entry each time accumulated
 * delta time reaches interval. Past the end, it wraps to the first sprite when isLoop is set, or
 * else stops and invokes OnAnimationFinished. Only the playing state advances: Pause and Resume
 * leave the sprite and timer as they are, while Play and Stop both rewind to sprite 0.
 */
using UnityEngine;
using UnityEngine.Events;
[RequireComponent(typeof(SpriteRenderer))]
public class SpriteSequenceAnimation : MonoBehaviour
{
    private enum State
    {
        waitting,
        playing,
        paused,
        stoped
    }
    public Sprite[] sprites;
    public float interval = 0.1f;
    public bool isAutoPlay = true;
    public bool isLoop;
    public UnityEvent OnAnimationFinished = new UnityEvent();
    private SpriteRenderer spRenderer;

    private State currentState = State.waitting;
    private float passTime = 0;
    private int currentFrameIndex = 0;
    private int totalFramesCount;

    // Use this for initialization
    void Start()
    {
        // Sprite 0 is assigned even when isAutoPlay is off, so the array needs at least one entry.
        totalFramesCount = sprites.Length;
        spRenderer = GetComponent<SpriteRenderer>();
        spRenderer.sprite = sprites[currentFrameIndex];
        if (isAutoPlay)
        {
            currentState = State.playing;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (currentState == State.playing)
        {
            // The tick that changes sprite adds no time, so each sprite stays one Update longer
            // than interval alone would give.
            if (passTime >= interval)
            {
                passTime = 0;
                currentFrameIndex++;
                if (currentFrameIndex < totalFramesCount)
                {
                    spRenderer.sprite = sprites[currentFrameIndex];
                }
                else
                {
                    if (isLoop)
                    {
                        currentFrameIndex = 0;
                        spRenderer.sprite = sprites[currentFrameIndex];
                    }
                    else {

                        currentState = State.stoped;
                        OnAnimationFinished.Invoke();
                    }
                }
            }
            else
            {
                passTime += Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Update ignores both the paused and stoped states; they differ only in that Stop also
    /// rewinds.
    /// </summary>
    public void Pause()
    {
        currentState = State.paused;
    }

    public void Resume()
    {
        currentState = State.playing;
    }

    public void Play()
    {
        currentState = State.playing;
        currentFrameIndex = 0;
        spRenderer.sprite = sprites[currentFrameIndex];
        passTime = 0;
    }

    public void Stop()
    {
        currentState = State.stoped;
        currentFrameIndex = 0;
        spRenderer.sprite = sprites[currentFrameIndex];
        passTime = 0;
    }
}
