/*
 * A test panel that connects UI controls to MyAudioControllerService.Instance. The sound and music
 * toggles and the volume slider are bound to the service's properties. The buttons play the
 * selected sound, start or stop music, or step to the next SoundEnum key, which TxtSoundKey
 * displays. Bind reads the static Instance directly, so that instance must already be set when
 * Bind runs.
 */
namespace MatchThree
{
	using System;
	using DG.Tweening;
	using DG.Tweening.Core;
	using DG.Tweening.Plugins.Options;
	using DG.Tweening.Plugins.Core;
	using uFrame.Kernel;
	using uFrame.MVVM.Services;
	using uFrame.MVVM.ViewModels;
	using uFrame.Attributes;
	using uFrame.IOC;
// Technologies namespaces
	using uFrame.MVVM.Bindings;
	using uFrame.MVVM;
	using uFrame.Serialization;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.SceneManagement;
	using UnityEngine.UI;
	using UniRx;
	using uFrame.UnityGUIExtensions;
	using UniRx;
	using UniRx.Triggers;
	using uFrame.Threading;
	using Debug = UnityEngine.Debug;
using System.Linq;

public class MyAudioServiceTest : MyAudioServiceTestBase
{
		public Toggle MusicToggle;
    public Toggle SoundToggle;
    public Slider VolumeSlider;
    public Button PlaySoundUnity;
    public Button PlaySoundUniverse;
    public Button PlayMusic;
    public Button StopMusic;
    public Button ChangeSound;
    public Text TxtSoundKey;
    /// <summary>
    /// Starts at SoundEnum's zero value and changes only through the ChangeSound button.
    /// </summary>
    private SoundEnum _soundEnum;

    private AudioSource _audioSource;

    void Awake()
    {
        _audioSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Returns the smallest SoundEnum value greater than the one given. If no value is greater,
    /// DefaultIfEmpty supplies the enum's zero value, so repeated clicks wrap around. For example,
    /// with members 0, 1 and 2, passing 2 finds nothing greater and returns 0.
    /// </summary>
    private static SoundEnum GetNextEnumValueOf(SoundEnum value)
    {
        return (from object val in Enum.GetValues(typeof(SoundEnum))
                where (SoundEnum)val > value 
                orderby (SoundEnum)val 
                select (SoundEnum)val).DefaultIfEmpty().First();
    }

    public override void Bind()
    {
        base.Bind();
        this.OnEvent<ScreenDebugLog>().Subscribe(_ =>
        {

        });
        this.BindToggleToProperty(SoundToggle, MyAudioControllerService.Instance.SoundEnableProperty);
        this.BindToggleToProperty(MusicToggle, MyAudioControllerService.Instance.MusicEnableProperty);
        this.BindSliderToProperty(VolumeSlider, MyAudioControllerService.Instance.VolumeProperty);
        // Shows the starting key before any button is pressed.
        TxtSoundKey.text = _soundEnum.ToString();
        this.BindButtonToHandler(ChangeSound, () =>
        {
            _soundEnum = GetNextEnumValueOf(_soundEnum);
            // The label is refreshed after each step so it always names the key that
            // PlaySoundUniverse will play.
            TxtSoundKey.text =  _soundEnum.ToString();

        });
        this.BindButtonToHandler(PlaySoundUnity, () =>
        {
        });
        this.BindButtonToHandler(PlaySoundUniverse, () =>
        {
            // Plays whichever key is currently selected in _soundEnum.
            MyAudioControllerService.Instance.Play(_soundEnum);
        });
        this.BindButtonToHandler(PlayMusic, () =>
        {
            MyAudioControllerService.Instance.PlayMusic();
        });
        this.BindButtonToHandler(StopMusic, () =>
        {
            MyAudioControllerService.Instance.StopMusic();
        });
    }
}
}
