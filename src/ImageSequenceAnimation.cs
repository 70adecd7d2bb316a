/*
 * Steps a UI Image through a sprite array at a fixed interval. When it runs past the last frame,
 * it either loops or stops and raises OnAnimationFinished. Play and Stop rewind to frame 0, while
 * Pause and Resume keep the current frame and the time already counted.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Image))]
public class ImageSequenceAnimation : MonoBehaviour
{
    private enum State
    {
        waitting,
        playing,
        paused,
        stoped
    }
    public Sprite[] sprites;
    public float interval=0.1f;
    public bool isAutoPlay = true;
    public bool isLoop;
    public UnityEvent OnAnimationFinished = new UnityEvent();
    private Image image;

    private State currentState = State.waitting;
    private float passTime = 0;
    private int currentFrameIndex = 0;
    private int totalFramesCount;
    
    // Use this for initialization
    void Start()
    {
        // The frame count is read once at Start, and frame 0 is shown at once, so sprites must
        // hold at least one entry.
        totalFramesCount = sprites.Length;
        image = GetComponent<Image>();
        image.sprite = sprites[currentFrameIndex];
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
            // Time is added only on Updates that do not switch frames, so each frame lasts a
            // little longer than interval, about 0.12 s for 0.1 at 60 fps.
            if (passTime >= interval)
            {
                passTime = 0;
                currentFrameIndex++;
                if (currentFrameIndex < totalFramesCount)
                {
                    image.sprite = sprites[currentFrameIndex];
                }
                else
                {
                    if (isLoop)
                    {
                        currentFrameIndex = 0;
                        image.sprite = sprites[currentFrameIndex];
                    }
                    else
                    {
                        // Without looping, the Image keeps the last frame and the event fires
                        // once; calling Play starts the sequence over.
                        currentState = State.stoped;
                        OnAnimationFinished.Invoke();
                    }
                }
            }
            else {
                passTime += Time.deltaTime;
            }
        }
    }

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
        image.sprite = sprites[currentFrameIndex];
        passTime = 0;
    }

    public void Stop()
    {
        currentState = State.stoped;
        currentFrameIndex = 0;
        image.sprite = sprites[currentFrameIndex];
        passTime = 0;
    }
}
