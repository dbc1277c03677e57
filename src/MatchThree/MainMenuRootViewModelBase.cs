/*
 * Holds the root's screen state as observable properties and a model collection, and none of them
 * exists until Bind creates it. Before Bind, the CurrentScreenType and LastScreenType accessors
 * dereference a null property and throw. Read and Write handle only Screens and only under deep
 * serialization, so the two Type values never reach the stream. FillProperties lists all three
 * members after the base ones.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using UniRx;
    using UnityEngine;
    using uFrame.MVVM;
    using uFrame.Kernel;


    /// <summary>
    /// Generated base for the main-menu root: the view-model type of the screen shown now, the one
    /// shown before it, and the sub-screens. Type values are not serialized.
    /// </summary>
    public class MainMenuRootViewModelBase : ViewModel
    {

        /// <summary>
        /// These backing fields stay null until Bind assigns them. The setters of the public
        /// properties can replace them afterwards.
        /// </summary>
        private P<System.Type> _CurrentScreenTypeProperty;

        private P<System.Type> _LastScreenTypeProperty;

        private ModelCollection<SubScreenViewModel> _Screens;

        public MainMenuRootViewModelBase(IEventAggregator aggregator) :
                base(aggregator)
        {
        }

        public virtual P<System.Type> CurrentScreenTypeProperty
        {
            get
            {
                return this._CurrentScreenTypeProperty;
            }
            set
            {
                this._CurrentScreenTypeProperty = value;
            }
        }

        public virtual P<System.Type> LastScreenTypeProperty
        {
            get
            {
                return this._LastScreenTypeProperty;
            }
            set
            {
                this._LastScreenTypeProperty = value;
            }
        }

        public virtual System.Type CurrentScreenType
        {
            get
            {
                // This goes through the property object, so it throws a NullReferenceException
                // until Bind or the setter has supplied one.
                return this.CurrentScreenTypeProperty.Value;
            }
            set
            {
                this.CurrentScreenTypeProperty.Value = value;
            }
        }

        public virtual System.Type LastScreenType
        {
            get
            {
                return this.LastScreenTypeProperty.Value;
            }
            set
            {
                this.LastScreenTypeProperty.Value = value;
            }
        }

        public virtual ModelCollection<SubScreenViewModel> Screens
        {
            get
            {
                return this._Screens;
            }
            set
            {
                this._Screens = value;
            }
        }

        public override void Bind()
        {
            // The base binding runs first, and each call to Bind replaces all three members with
            // new empty objects.
            base.Bind();
            this._CurrentScreenTypeProperty = new P<System.Type>(this, "CurrentScreenType");
            this._LastScreenTypeProperty = new P<System.Type>(this, "LastScreenType");
            // The collection is named "Screens", the same key that Read and Write use in the
            // stream.
            this._Screens = new ModelCollection<SubScreenViewModel>(this, "Screens");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Without deep serialization the screens are neither read nor written, so a shallow
            // Read leaves the current collection as it was.
            if (stream.DeepSerialize)
            {
                // Clearing first makes Read replace the collection rather than append to it. For
                // example, with two screens present and three stored, the result is the three
                // stored screens.
                this.Screens.Clear();
                this.Screens.AddRange(stream.DeserializeObjectArray<SubScreenViewModel>("Screens"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray<SubScreenViewModel>("Screens", this.Screens);
            }
        }

        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_CurrentScreenTypeProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LastScreenTypeProperty, false, false, false, false));
            // Only Screens is passed true in the first two flags; both Type properties carry all
            // four flags false.
            list.Add(new ViewModelPropertyInfo(_Screens, true, true, false, false));
        }
    }
}
