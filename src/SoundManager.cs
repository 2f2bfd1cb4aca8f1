/*
 * Plays music and effects through three AudioSources: _asBG for background loops, _asTrashound for
 * trash and pop-up effects, and _asApplause for applause and one-shot sounds. Start registers the
 * static instance and applies the stored mute settings; callers reach it through instance, which
 * stays null until that Start has run. Each Play method swaps the clip on its source and restarts
 * it, so a new effect cuts off the previous one on the same source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    private static SoundManager mInstance;

    public AudioSource _asBG            ;
    public AudioSource _asTrashound     ;
    public AudioSource _asApplause      ;

    public AudioClip _aBGMenu           ;
    public AudioClip _aBGCafe           ;
    public AudioClip _aBGClass          ;
    public AudioClip _aBGOffice         ;
    public AudioClip _aBGPark           ;
    public AudioClip _aApplaseSound     ;
    public AudioClip _aCorrectTrash     ;
    public AudioClip _aWrongTrash       ;
    public AudioClip _aPopUp            ;
    public AudioClip _buttonClick       ;

    void Start()
    {
        mInstance = this;
        ChangeAudioStatus();
    }

    #region Properties
    public static SoundManager instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// Modes 0 to 3 select the cafe, class, office and park loops; any other value, such as -1,
    /// falls back to the menu loop. Playback starts even when music is muted, so only the mute flag
    /// keeps it silent.
    /// </summary>
    public void ChangeBG(int Mode)
    {
        switch (Mode)
        {
            case 0 :
                _asBG.GetComponent<AudioSource>().clip = _aBGCafe;
                break;
            case 1 :
                _asBG.GetComponent<AudioSource>().clip = _aBGClass;
                break;
            case 2 :
                _asBG.GetComponent<AudioSource>().clip = _aBGOffice;
                break;
            case 3 :
                _asBG.GetComponent<AudioSource>().clip = _aBGPark;
                break;

            default : _asBG.GetComponent<AudioSource>().clip = _aBGMenu;
                break;
        }
        _asBG.Play();
    }

    public void PlayApplauseSound()
    {
        _asApplause.GetComponent<AudioSource>().clip = _aApplaseSound;
        _asApplause.Play();
    }

    public void PlayWrongTrash()
    {
        _asTrashound.GetComponent<AudioSource>().clip = _aWrongTrash;
        _asTrashound.Play();
    }

    public void PlayCorrectTrash()
    {
        _asTrashound.GetComponent<AudioSource>().clip = _aCorrectTrash;
        _asTrashound.Play();
    }

    public void PlayPopUpsound()
    {
        _asTrashound.GetComponent<AudioSource>().clip = _aPopUp;
        _asTrashound.Play();
    }

    /// <summary>
    /// A stored 0, which is also what PlayerPrefs returns for a key never set, means on and any
    /// other value mutes. Effects follow "SoundStatus", while music follows "MusicStatus" and is
    /// also stopped or restarted.
    /// </summary>
    public void ChangeAudioStatus()
    {
        if (PlayerPrefs.GetInt("SoundStatus") == 0)
        {
            _asApplause.GetComponent<AudioSource>().mute = false;
            _asTrashound.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            _asApplause.GetComponent<AudioSource>().mute = true;
            _asTrashound.GetComponent<AudioSource>().mute = true;
        }
        if (PlayerPrefs.GetInt("MusicStatus") == 0)
        {
            _asBG.Play();
            _asBG.GetComponent<AudioSource>().mute = false;
        }
        else
        {
            _asBG.Stop();
            _asBG.GetComponent<AudioSource>().mute = true;
        }
    }

    /// <summary>
    /// PlayOneShot layers the click over whatever _asApplause is playing instead of replacing its
    /// clip.
    /// </summary>
    public void ButtonClickSound()
    {
        _asApplause.PlayOneShot(_buttonClick, 1f);
    }

    public void PaperThrowSound()
    {
        // Plays the wrong-trash clip as a one-shot on the applause source, leaving _asTrashound
        // untouched.
        _asApplause.PlayOneShot(_aWrongTrash, 1f);
    }

    #endregion
}
