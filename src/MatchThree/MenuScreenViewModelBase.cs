/*
 * Adds two observable bool switches to a sub-screen view model. Bind creates their properties
 * after the sub-screen's own, and until then the plain SoundEnable and MusicEnable accessors throw
 * on a null property. Read and Write handle both values after the base fields under their property
 * names, with no deep-serialization check. This means even a shallow stream carries them.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    /// <summary>
    /// Generated base for the menu screen: a sub-screen with the sound and music switches.
    /// </summary>
    public class MenuScreenViewModelBase : SubScreenViewModel
    {

        /// <summary>
        /// This field is null until Bind, or the SoundEnableProperty setter, assigns it.
        /// </summary>
        private P<bool> _SoundEnableProperty;

        private P<bool> _MusicEnableProperty;

        public MenuScreenViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }

        public virtual P<bool> SoundEnableProperty
        {
            get
            {
                return this._SoundEnableProperty;
            }
            set
            {
                this._SoundEnableProperty = value;
            }
        }

        public virtual P<bool> MusicEnableProperty
        {
            get
            {
                return this._MusicEnableProperty;
            }
            set
            {
                this._MusicEnableProperty = value;
            }
        }

        public virtual bool SoundEnable
        {
            get
            {
                return this.SoundEnableProperty.Value;
            }
            set
            {
                this.SoundEnableProperty.Value = value;
            }
        }

        public virtual bool MusicEnable
        {
            get
            {
                return this.MusicEnableProperty.Value;
            }
            set
            {
                this.MusicEnableProperty.Value = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // The names given here match the keys that Read and Write pass to the stream.
            this._SoundEnableProperty = new P<bool>(this, "SoundEnable");
            this._MusicEnableProperty = new P<bool>(this, "MusicEnable");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The values are assigned through the public setters, so they land in the property
            // objects created by Bind, which must have run first.
            this.SoundEnable = stream.DeserializeBool("SoundEnable");
            this.MusicEnable = stream.DeserializeBool("MusicEnable");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // These keys equal the strings of MyAudioControllerService's SoundEnableKey and
            // MusicEnableKey constants.
            stream.SerializeBool("SoundEnable", this.SoundEnable);
            stream.SerializeBool("MusicEnable", this.MusicEnable);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Both switches are listed with all four flags false, like the root's two Type
            // properties.
            list.Add(new ViewModelPropertyInfo(_SoundEnableProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_MusicEnableProperty, false, false, false, false));
        }
    }
}
