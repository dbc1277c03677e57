/*
 * Enables or disables a Button from a view-model property. Check finds the view model and the
 * named P<> property by reflection and rejects missing or null ones. DoBind then fetches the
 * Button and subscribes a handler chosen by the property type and Conditon. Bool properties set
 * interactable directly or inverted, while int properties compare against ConditionValue. Unlike
 * the raycast binding, a condition that holds here turns the control on rather than off.
 */
using System;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.ECS;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Serialization;
using UnityEngine.UI;
using uFrame.MVVM.Services;
using uFrame.Kernel.Serialization;
using uFrame.IOC;


namespace MatchThree
{
    public class InteractableBindingComponent : ViewComponent
    {
        public string PropertyName;

        /// <summary>
        /// Selects the test: True and False apply to bool properties, while Greater through Less
        /// apply to int properties. Any other pairing only logs.
        /// </summary>
        public MyEnumCondition Conditon;
        /// <summary>
        /// The handler closures read this on every change, so edits made after binding take effect
        /// on the next value.
        /// </summary>
        public double ConditionValue;

        string _propertyName => PropertyName + "Property";
        public override void Bind(ViewBase view)
        {
            base.Bind(view);

            if (Check())
                DoBind(view);
        }

        public bool Check()
        {
            var viewString = View.GetType().Name;
            // Strips the four-character suffix from the view type name, so "ShopView" gives
            // "Shop".
            var viewModelString = viewString.Substring(0, viewString.Length - 4);

            // The null-conditional makes a missing view-model property fall into the null check
            // below instead of throwing.
            var viewModelObject = View.GetType().GetProperty(viewModelString)?.GetValue(View, null) as ViewModel;

            if (viewModelObject == null)
            {
                Debug.Log("Error : " + viewModelString + "ViewModel Not Found");
                return false;
            }

            var viewModelType = viewModelObject.GetType();
            var propertyInfo = viewModelType.GetProperty(_propertyName);

            if (propertyInfo == null)
            {
                Debug.Log("Error : " + viewModelString + " doesn't contain  " + _propertyName);
                return false;
            }

            // Rejects any property type that is not a closed form of the generic P<>.
            if (!propertyInfo.PropertyType.IsGenericType || propertyInfo.PropertyType.GetGenericTypeDefinition() != typeof(P<>))
            {
                Debug.Log("Error : " + _propertyName + " is not a Property");
                return false;
            }

            var value = propertyInfo.GetValue(viewModelObject, null);
            if (value == null)
            {
                Debug.Log("Error : " + _propertyName + " is Null");
                return false;
            }

            return true;
        }
        public void DoBind(ViewBase view)
        {
            // Fetched once per bind and captured by every handler closure below.
            var btn = GetComponent<Button>();
            var viewString = View.GetType().Name;
            var viewModelString = viewString.Substring(0, viewString.Length - 4);

            var viewModelObject = View.GetType().GetProperty(viewModelString).GetValue(View, null) as ViewModel;

            var viewModelType = viewModelObject.GetType();
            var propertyInfo = viewModelType.GetProperty(_propertyName);

            var propertyValue = propertyInfo.GetValue(viewModelObject, null);

            // Types other than bool and int bind nothing and log nothing.
            if (propertyValue is P<bool>)
            {
                if (Conditon == MyEnumCondition.True)
                {
                    view.BindProperty((P<bool>)propertyValue, (value) => btn.interactable = value);

                }
                else if (Conditon == MyEnumCondition.False)
                {
                    // Inverted, so with False the button is enabled only while the property is
                    // false.
                    view.BindProperty((P<bool>)propertyValue, (value) => btn.interactable = !value);

                }
                else
                {
                    Debug.LogError("Condition doesn't match : Property=" + propertyValue + " Conditon=" + Conditon);

                }
            }
            else if (propertyValue is P<int>)
            {
                if (Conditon == MyEnumCondition.Greater)
                {

                    // With ConditionValue 10, a value of 12 enables the button and a value of 10
                    // disables it.
                    view.BindProperty((P<int>)propertyValue, (value) => btn.interactable = value > ConditionValue);

                }
                else if (Conditon == MyEnumCondition.GreaterOrEqual)
                {

                    view.BindProperty((P<int>)propertyValue, (value) => btn.interactable = value >= ConditionValue);

                }
                else if (Conditon == MyEnumCondition.Equal)
                {

                    // Because value is an int, the difference is zero only when ConditionValue is
                    // that exact whole number; a fractional ConditionValue such as 2.5 never
                    // enables the button.
                    view.BindProperty((P<int>)propertyValue, (value) => btn.interactable = Math.Abs(value - ConditionValue) < double.Epsilon);

                }
                else if (Conditon == MyEnumCondition.LessOrEqual)
                {

                    view.BindProperty((P<int>)propertyValue, (value) => btn.interactable = value <= ConditionValue);

                }
                else if (Conditon == MyEnumCondition.Less)
                {
                    // With ConditionValue 1, the button is enabled only for values of 0 or below.
                    view.BindProperty((P<int>)propertyValue, (value) => btn.interactable = value < ConditionValue);

                }
                else
                {
                    // Reached when an int property is paired with True or False, which this branch
                    // does not handle.
                    Debug.LogError("Condition doesn't match : Property=" + propertyValue + " Conditon=" + Conditon);

                }
            }

        }
    }
}
