/*
 * Plays one-shot sounds through a child AudioSource unless the player has muted them, and toggles
 * that mute setting, saves it in PlayerPrefs and swaps a button's sprite to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour {

	private const string SoundsOpenOrClose = "SoundsOpenOrClose";

    private static AudioManager instance;
    public static AudioManager Instance
    {
        get
        {
            return instance;
        }
    }

    private bool isSoundOpened = true;
    public AudioSource soundSource;
    public AudioClip clickSound;
    public Sprite soundNormalImage;
    public Sprite soundDisableImage;

   void Awake () {
        instance = this;
		// A missing setting defaults to 1, so sound starts on; any nonzero saved value counts as
		// on.
		this.isSoundOpened= 0!=PlayerPrefs.GetInt (SoundsOpenOrClose, 1);
	}
   
     void Start()
	{
        // Replaces any Inspector-assigned soundSource with the first child's AudioSource, so that
        // child must exist and carry one.
        this.soundSource = this.transform.GetChild(0).GetComponent<AudioSource>();
    }

    public void PlaySound(AudioClip sound)
    {
        if (isSoundOpened)
        {
            soundSource.PlayOneShot(sound);
        }
    }

    public void PlayClickSound()
    {
        if (isSoundOpened)
        {
            soundSource.PlayOneShot(clickSound);
        }
    }

    public void SetSound(Button bt)
    {
        this.isSoundOpened = !isSoundOpened;
		PlayerPrefs.SetInt (SoundsOpenOrClose,isSoundOpened?1:0);
        UpdateSoundButton(bt);
    }

    public void UpdateSoundButton(Button bt)
    {
        if (isSoundOpened)
        {
            bt.image.sprite = soundNormalImage;
        }
        else
        {
            bt.image.sprite = soundDisableImage;
        }
    }
}
