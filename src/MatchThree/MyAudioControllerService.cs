using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// Sound and music switches and the volume: the PlayerPrefPropertiesManager's properties for
    /// their keys, so they are kept in PlayerPrefs and shared with any PlayerPrefToggle on them.
    /// There is no audio output here: a played sound or the music starting and stopping is written
    /// to the log. Turning MusicEnable off stops the music and turning it on starts it again.
    /// </summary>
    public class MyAudioControllerService : SystemServiceMonoBehavior
    {
        public const string SoundEnableKey = "SoundEnable";
        public const string MusicEnableKey = "MusicEnable";
        public const string VolumeKey = "Volume";

        public static MyAudioControllerService Instance;

        private P<bool> _soundEnableProperty;
        private P<bool> _musicEnableProperty;
        private P<float> _volumeProperty;

        public bool IsMusicPlaying { get; private set; }

        public P<bool> SoundEnableProperty { get { CreateProperties(); return _soundEnableProperty; } }
        public P<bool> MusicEnableProperty { get { CreateProperties(); return _musicEnableProperty; } }
        public P<float> VolumeProperty { get { CreateProperties(); return _volumeProperty; } }

        public bool SoundEnable { get { return SoundEnableProperty.Value; } set { SoundEnableProperty.Value = value; } }
        public bool MusicEnable { get { return MusicEnableProperty.Value; } set { MusicEnableProperty.Value = value; } }
        public float Volume { get { return VolumeProperty.Value; } set { VolumeProperty.Value = value; } }

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Takes the properties on first use (after every Awake, so the manager has read them).
        /// </summary>
        private void CreateProperties()
        {
            if (_soundEnableProperty != null)
                return;
            var prefs = PlayerPrefPropertiesManager.Instance;
            _soundEnableProperty = prefs.GetBooleanProperty(SoundEnableKey);
            _musicEnableProperty = prefs.GetBooleanProperty(MusicEnableKey);
            _volumeProperty = prefs.GetFloatProperty(VolumeKey);
            _musicEnableProperty.Subscribe(value =>
            {
                if (value)
                    PlayMusic();
                else
                    StopMusic();
            });
        }

        public override void Setup()
        {
            base.Setup();
            PlayMusic();
        }

        public void Play(SoundEnum sound)
        {
            if (SoundEnable)
                Debug.Log("Sound " + sound + " (volume " + Volume + ")");
        }

        /// <summary>
        /// Starts the music when it is enabled and not already playing.
        /// </summary>
        public void PlayMusic()
        {
            if (!MusicEnable || IsMusicPlaying)
                return;
            IsMusicPlaying = true;
            Debug.Log("Music started");
        }

        public void StopMusic()
        {
            if (!IsMusicPlaying)
                return;
            IsMusicPlaying = false;
            Debug.Log("Music stopped");
        }
    }
}
