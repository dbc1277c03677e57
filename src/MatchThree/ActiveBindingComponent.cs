/*
 * Shows or hides this component's GameObject according to a value on the bound view's view model,
 * which it finds by reflection. Bind first runs Check, which walks from the view to its view model
 * and then to a P<> property, and logs and stops at the first missing link. Only when every link
 * exists does DoBind repeat the same lookup and register a callback that calls SetActive with the
 * result of comparing the value against Conditon and ConditionValue.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine;

namespace MatchThree

{
   public class ActiveBindingComponent : ViewComponent
   {
      
        /// <summary>
        /// Bare property name: the lookup appends "Property", so "Score" looks for ScoreProperty.
        /// </summary>
        public string PropertyName;
        public MyEnumCondition Conditon;
        /// <summary>
        /// Threshold used only for int properties; bool properties ignore it.
        /// </summary>
        public double ConditionValue;



        private string _propertyName
        {
            get
            {
                return PropertyName + "Property";
            }
        }

        /// <summary>
        /// Binding happens only when Check passes; otherwise the GameObject's active state is left
        /// as it was.
        /// </summary>
        public override void Bind(ViewBase view)
        {
            base.Bind(view);

            if (Check())
            {
                DoBind(view);
            }
        }

        public bool Check()
        {
          
            // The view type name minus its last four characters names the view-model property, so
            // PlayerView reads the Player property; a type name shorter than four characters makes
            // Substring throw.
            var viewname = View.GetType().Name;
            var viewModelName = viewname.Substring(0, viewname.Length - 4);

            var viewModel = View.GetType().GetProperty(viewModelName)?.GetValue(View, null) as ViewModel;

            if(viewModel == null)
            {
                Debug.Log("Error : "+viewModelName + "ViewModel Not Found");
                return false;
            }
            var property = viewModel.GetType().GetProperty(_propertyName);
            if (property == null)
            {
                Debug.Log("Error : " + viewModelName + " doesn't contain  " + _propertyName);
                return false;
            }

            // Only a closed form of the open generic P<> passes, so a plain or differently wrapped
            // property is rejected.
            if (!property.PropertyType.IsGenericType || property.PropertyType.GetGenericTypeDefinition() != typeof(P<>))
            {
                Debug.Log("Error : " + _propertyName + " is not a Property");
                return false;
            }

            var propertyValue = property.GetValue(viewModel,null);

            if (propertyValue == null)
            {
                Debug.Log("Error : " + _propertyName + " is Null");
                return false;
            }

            return true;
        }
        public void DoBind(ViewBase view)
        {
            // Repeats Check's lookup without null guards, so it relies on Check having passed
            // first.
            var viewname = View.GetType().Name;
            var viewModelName = viewname.Substring(0, viewname.Length - 4);

            var viewModel = View.GetType().GetProperty(viewModelName).GetValue(View, null) as ViewModel;
                
            var property = viewModel.GetType().GetProperty(_propertyName);

            var propertyValue = property.GetValue(viewModel, null);

            // Only P<bool> and P<int> get a binding; any other P<> type falls through without a
            // binding or a log.
            if(propertyValue is P<bool>)
            {
                // True shows the object while the value is true and False while it is false;
                // numeric conditions here only log an error.
                if(Conditon == MyEnumCondition.True)
                {
                    ViewBindings.BindProperty(view, (P<bool>)propertyValue, value => gameObject.SetActive(value));
                }
                else if (Conditon == MyEnumCondition.False)
                {
                    ViewBindings.BindProperty(view, (P<bool>)propertyValue, value => gameObject.SetActive(!value));
                }
                else
                {
                    Debug.LogError(string.Format("Condition doesn't match : Property={0} Conditon={1}",propertyValue,Conditon));
                }
            }
            else if(propertyValue is P<int>)
            {
                if (Conditon == MyEnumCondition.Greater)
                {
                    // The int is widened to double before the comparison, so with ConditionValue
                    // 2.5, Greater shows the object for 3 and up.
                    ViewBindings.BindProperty(view, (P<int>)propertyValue, value => gameObject.SetActive(value > ConditionValue));
                }
                else if (Conditon == MyEnumCondition.GreaterOrEqual)
                {
                    ViewBindings.BindProperty(view, (P<int>)propertyValue, value => gameObject.SetActive(value >= ConditionValue));
                }
                else if (Conditon == MyEnumCondition.Equal)
                {
                    // The difference must be below double.Epsilon, which is effectively exact:
                    // ConditionValue 3 matches the value 3, while 3.5 never matches any int.
                    ViewBindings.BindProperty(view, (P<int>)propertyValue, value => gameObject.SetActive(Math.Abs(value-ConditionValue)<double.Epsilon));
                }
                else if (Conditon == MyEnumCondition.LessOrEqual)
                {
                    ViewBindings.BindProperty(view, (P<int>)propertyValue, value => gameObject.SetActive(value <= ConditionValue));
                }
                else if (Conditon == MyEnumCondition.Less)
                {
                    ViewBindings.BindProperty(view, (P<int>)propertyValue, value => gameObject.SetActive(value < ConditionValue));
                }
                else
                {
                    Debug.LogError(string.Format("Condition doesn't match : Property={0} Conditon={1}", propertyValue, Conditon));
                }
            }
        }
    }
}
