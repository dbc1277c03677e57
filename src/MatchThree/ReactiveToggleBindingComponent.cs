/*
 * Binds a button and an optional image to a model property that the view finds by name through
 * reflection, turning that property's values into a single on/off state. Bind first runs Check to
 * confirm the property exists and is a non-null P<>, and only then does DoBind wire things up.
 * DoBind subscribes to the model property and passes each value, filtered through the chosen
 * condition, into Toggle. Toggle writes the shared _toggleProperty, which drives the sprite and
 * every child ReactiveToggle, and it keeps Busy set until no child reports busy. Button clicks
 * fire OnEvent or OffEvent from the current state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine.Events;
using UnityEngine.Assertions;
using Invert.Attributes;

namespace MatchThree
{
    public class ReactiveToggleBindingComponent : ViewComponent,IBusy
    {
        /// <summary>
        /// Holds the derived on/off state. DoBind passes this same instance to every entry in
        /// Toggles, so all of them and the sprite follow one value.
        /// </summary>
        private P<bool> _toggleProperty = new P<bool>();


        /// <summary>
        /// Name of the model property without its suffix; _propertyName appends "Property" before
        /// the reflection lookup.
        /// </summary>
        public string PropertyName;
        public MyEnumCondition Conditon;
        /// <summary>
        /// Threshold for the numeric conditions. It is a double, so int and float model values are
        /// widened to double before they are compared.
        /// </summary>
        [ConditionalField("Conditon", MyEnumCondition.Greater, MyEnumCondition.GreaterOrEqual, MyEnumCondition.Equal, MyEnumCondition.LessOrEqual, MyEnumCondition.Less)]
        public double ConditionValue;
        /// <summary>
        /// Text that a string value, or the ToString name of a GameState value, must equal exactly
        /// for the toggle to be on.
        /// </summary>
        [ConditionalField("Conditon", MyEnumCondition.Match)]
        public string MatchValue;
        /// <summary>
        /// Each entry is initialised with _toggleProperty in DoBind, and Toggle waits until none of
        /// them is busy before it clears Busy.
        /// </summary>
        public List<ReactiveToggle> Toggles;

        /// <summary>
        /// Set by Toggle while a change is still spreading to the Toggles, and reported through
        /// IsBusy.
        /// </summary>
        public bool Busy;
        public Image Img;
        public Sprite OnSprite;
        public Sprite OffSprite;
        public UnityEvent OnEvent;
        public UnityEvent OffEvent;

        private string _propertyName
        {
            // For example, PropertyName "Score" looks up a model property called "ScoreProperty".
            get { return this.PropertyName + "Property"; }
        }

        public override void Bind(ViewBase view)
        {
            // DoBind runs only when Check succeeds, because DoBind repeats the same reflection
            // lookups without any null checks of its own.
            base.Bind(view); if (Check())
            {
                DoBind(view);

            }
        }

        public bool Check()
        {

            string viewName = View.GetType().Name;
            // Drops the last four characters of the view's type name, so a view type named
            // "BoardView" looks for a property "Board" on the view that holds its ViewModel.
            string modelName = viewName.Substring(0, viewName.Length - 4);
            ViewModel viewModel = View.GetType().GetProperty(modelName)?.GetValue(View, null) as ViewModel;
            if (viewModel == null)
            {
                Debug.Log("Error : " + modelName + "ViewModel Not Found");
                return false;
            }
            PropertyInfo property = viewModel.GetType().GetProperty(this._propertyName);
            if (property == null)
            {
                Debug.Log("Error : " + modelName + " doesn't contain  " + this._propertyName);
                return false;
            }
            // Only a constructed P<T> passes. A property of any other type is logged and rejected
            // before DoBind casts it.
            if (!property.PropertyType.IsGenericType || property.PropertyType.GetGenericTypeDefinition() != typeof(P<>))
            {
                Debug.Log("Error : " + this._propertyName + " is not a Property");
                return false;
            }
            System.Object propertyValue = property.GetValue(viewModel, null);
            if (propertyValue == null)
            {
                Debug.Log("Error : " + this._propertyName + " is Null");
                return false;
            }
            return true;
        }

        public void DoBind(ViewBase view)
        {
            // The sprite follows the derived state. With no Img assigned, the state still drives
            // the Toggles and Trigger.
            this._toggleProperty.Subscribe(value =>
            {
                if (Img != null)
                {
                    if (value)
                    {
                        Img.sprite = OnSprite;
                    }
                    else
                    {
                        Img.sprite = OffSprite;
                    }
                }
            });
            // Requires a Button on the same GameObject, because the result of GetComponent is used
            // without a null check.
            GetComponent<Button>().onClick.AddListener(Trigger);
            // The Toggles are initialised before the model subscription is made, so they already
            // hold the shared property when Toggle first writes to it.
            Toggles.ForEach(x => {x.Init(_toggleProperty); x.ResetToggle(); });


            string viewName = View.GetType().Name;
            string modelName = viewName.Substring(0, viewName.Length - 4);
            // This repeats the lookup from Check, which is the reason Bind calls DoBind only after
            // Check has passed.
            ViewModel viewModel = View.GetType().GetProperty(modelName).GetValue(View, null) as ViewModel;

            PropertyInfo property = viewModel.GetType().GetProperty(this._propertyName);


            System.Object propertyValue = property.GetValue(viewModel, null);
            // Dispatches on the runtime type of the model property. A bool property accepts only
            // True or False. Int and float values are compared against the double ConditionValue,
            // which Equal narrows to float for a float value.
            if (propertyValue is P<bool>)
            {
                if (Conditon == MyEnumCondition.True)
                {
                    (propertyValue as P<bool>).Subscribe(Toggle).DisposeWith(view);
                    return;
                }
                else if (Conditon == MyEnumCondition.False)
                {
                    (propertyValue as P<bool>).Subscribe(value => Toggle(!value)).DisposeWith(view);
                    return;
                }
                else
                {
                    Debug.LogError("Condition doesn't match : Property=" + propertyValue + " Conditon=" + Conditon);
                }

            }
            else if (propertyValue is P<int>)
            {
                // Int values are widened to double for each comparison. For example, with
                // ConditionValue 2.5, Greater is on for 3 and off for 2.
                if (Conditon == MyEnumCondition.Greater)
                {
                    (propertyValue as P<int>).Subscribe(value => Toggle(value > ConditionValue)).DisposeWith(view);
                    return;
                }
                else if (Conditon == MyEnumCondition.GreaterOrEqual)
                {
                    (propertyValue as P<int>).Subscribe(value => Toggle(value >= ConditionValue)).DisposeWith(view);
                }
                else if (Conditon == MyEnumCondition.Equal)
                {
                    (propertyValue as P<int>).Subscribe(value => Toggle(Math.Abs(value - ConditionValue) < double.Epsilon)).DisposeWith(view);
                    return;
                }
                else if (Conditon == MyEnumCondition.LessOrEqual)
                {
                    (propertyValue as P<int>).Subscribe(value => Toggle(value <= ConditionValue)).DisposeWith(view);
                    return;
                }
                else if (Conditon == MyEnumCondition.Less)
                {
                    (propertyValue as P<int>).Subscribe(value => Toggle(value < ConditionValue)).DisposeWith(view);
                    return;
                }
                else
                {
                    Debug.LogError("Condition doesn't match : Property=" + propertyValue + " Conditon=" + Conditon);
                }
            }
            else if (propertyValue is P<float>)
            {
                // Float values are compared against ConditionValue in double precision. Only Equal
                // first narrows ConditionValue to float.
                if (Conditon == MyEnumCondition.Greater)
                {
                    (propertyValue as P<float>).Subscribe(value => Toggle(value > ConditionValue)).DisposeWith(view);
                    return;
                }
                else if (Conditon == MyEnumCondition.GreaterOrEqual)
                {
                    (propertyValue as P<float>).Subscribe(value => Toggle(value >= ConditionValue)).DisposeWith(view);
                    return;
                }
                else if (Conditon == MyEnumCondition.Equal)
                {
                    (propertyValue as P<float>).Subscribe(value => Toggle(Math.Abs(value - (float)ConditionValue) < double.Epsilon)).DisposeWith(view);
                    return;
                }
                else if (Conditon == MyEnumCondition.LessOrEqual)
                {
                    (propertyValue as P<float>).Subscribe(value => Toggle(value <= ConditionValue)).DisposeWith(view);
                    return;
                }
                else if (Conditon == MyEnumCondition.Less)
                {
                    (propertyValue as P<float>).Subscribe(value => Toggle(value < ConditionValue)).DisposeWith(view);
                    return;
                }
                else
                {
                    Debug.LogError("Condition doesn't match : Property=" + propertyValue + " Conditon=" + Conditon);
                }
            }
            //enum , string
            else if (Conditon == MyEnumCondition.Match)
            {
                // This branch is reached only when the value is not a P of bool, int or float. The
                // string and enum cases are then handled by MatchBinding.
                MatchBinding(view, propertyValue);


            }

        }
        /// <summary>
        /// Like the numeric branches, its subscription is disposed together with the view. Any P
        /// type other than string or GameState only logs an error.
        /// </summary>
        private void MatchBinding(ViewBase view,object property)
        {
            if (property is P<string>)
            {
                (property as P<string>).Subscribe(value => {

                    this.Toggle(value == MatchValue);
                }).DisposeWith(view);
               
            }
            else if (property is P<GameState>)
            {
                (property as P<GameState>).Subscribe(value => {

                    // For a GameState, MatchValue must spell the enum member's name exactly as
                    // ToString returns it.
                    this.Toggle(value.ToString() == MatchValue);
                }).DisposeWith(view);
            }
            else
            {
                Debug.LogError("Undefine type",gameObject);
            }
        }
       /// <summary>
       /// Lets the first value from the model always be applied, even when it equals the current
       /// state.
       /// </summary>
       private bool first=false;
        private void Toggle(bool value)
        {
            // The first call writes the value even if it matches the default false, so the sprite
            // and the Toggles get a definite starting state.
            if (!first)
            {
                first = true;
                Busy = true;
            this._toggleProperty.Value = value;
                // Checks every 50 ms whether any ReactiveToggle is still busy. Take(1) ends the
                // polling at the first check that finds none busy, and only then is Busy cleared,
                // so Busy stays set for at least about 50 ms.
                Observable.Interval(TimeSpan.FromMilliseconds(50))
                .Where(_ => !this.Toggles.Any(x => x.Busy))
                .Take(1)
                .Subscribe(_ => { Busy = false; });
            return;
            }
            // After the first call, a repeated value is ignored, so Busy is set and polling starts
            // only when the state actually changes.
            if (this._toggleProperty.Value != value)
            {
                Busy = true;
                this._toggleProperty.Value = value;


                Observable.Interval(TimeSpan.FromMilliseconds(50))
                .Where(_ => !this.Toggles.Any(x => x.Busy))
                .Take(1)
                .Subscribe(_ => { Busy = false; });
            }
        }

        public void Test()
        {
            Type p = typeof(IObservable<>);

            P<GameState> t = new P<GameState>();

            Debug.Log(t.GetType().IsAssignableFrom(typeof(P<>)));

            t.Subscribe(x => {
                Debug.Log(x);
            });

            Debug.Log(typeof(IObservable<object>));

            Debug.Log(t.GetType());

            var  ws = p.GetMethods().Where(m => m.Name == "Subscribe2").ToList();

            var ws1 = typeof(IObservable<GameState>).GetMethods().ToList();

            var f = typeof(System.Linq.Enumerable).GetMethods(BindingFlags.Static | BindingFlags.Public);


            var d=  f.Where(mi => mi.Name == "Where");

            Debug.Log(d);


            ws.ForEach(x =>
            {
                Debug.Log(x.Name);

            });

        }

        /// <summary>
        /// Runs when the button is clicked. OnEvent fires when the current derived state is on, and
        /// OffEvent fires when it is off.
        /// </summary>
        public void Trigger(){

            if (_toggleProperty.Value)
                OnEvent.Invoke();
            else
                OffEvent.Invoke();
        }

        public void Fold()
        {
        }

        /// <summary>
        /// Implements IBusy by reporting the Busy flag that Toggle sets and clears.
        /// </summary>
        public bool IsBusy()
        {
            return Busy;
        }

        
    }
}
