/*
 * Holds one flag, IsActive, and two command signals, Home and Back, for a sub-screen. IsActive,
 * both Execute methods, Read and Write all reach through the objects Bind creates, so they need
 * Bind to have run first. The Execute methods push a new command into their signal, Read and Write
 * save and restore only IsActive, and the two Fill methods list the signals and the property for
 * uFrame.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    /// <summary>
    /// Generated base for a main-menu sub-screen: whether it is the shown screen, and its Home and
    /// Back commands. The P field and the signals are null until Bind.
    /// </summary>
    public class SubScreenViewModelBase : ViewModel
    {

        private P<bool> _IsActiveProperty;

        private Signal<HomeCommand> _Home;

        private Signal<BackCommand> _Back;

        public SubScreenViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }

        public virtual P<bool> IsActiveProperty
        {
            get
            {
                return this._IsActiveProperty;
            }
            set
            {
                this._IsActiveProperty = value;
            }
        }

        /// <summary>
        /// A pass-through to IsActiveProperty.Value; the flag's only storage is that P object.
        /// </summary>
        public virtual bool IsActive
        {
            get
            {
                return this.IsActiveProperty.Value;
            }
            set
            {
                this.IsActiveProperty.Value = value;
            }
        }

        public virtual Signal<HomeCommand> Home
        {
            get
            {
                return this._Home;
            }
            set
            {
                this._Home = value;
            }
        }

        public virtual Signal<BackCommand> Back
        {
            get
            {
                return this._Back;
            }
            set
            {
                this._Back = value;
            }
        }

        /// <summary>
        /// Calls base.Bind first, then replaces all three members with new objects on every call,
        /// so anything holding an earlier instance stays on the old one.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            this.Home = new Signal<HomeCommand>(this);
            this.Back = new Signal<BackCommand>(this);
            // The same "IsActive" string is the serializer key in Read and Write and the
            // PropertyName that MainMenuSceneLayout.Screen gives the screen's
            // ActiveBindingComponent.
            this._IsActiveProperty = new P<bool>(this, "IsActive");
        }

        public virtual void ExecuteHome()
        {
            Home.OnNext(new HomeCommand());
        }

        public virtual void ExecuteBack()
        {
            Back.OnNext(new BackCommand());
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Goes through the IsActive setter, so the value lands in the P object that Bind made.
            this.IsActive = stream.DeserializeBool("IsActive");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("IsActive", this.IsActive);
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // typeof(void) records that neither command carries a parameter.
            list.Add(new ViewModelCommandInfo("Home", Home){ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("Back", Back){ParameterType = typeof(void)});
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_IsActiveProperty, false, false, false, false));
        }
    }
}
