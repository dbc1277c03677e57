/*
 * Turns a view-model property into raycast blocking for this UI element. When the view binds,
 * Check finds the view model by reflection and confirms that the named P<> property exists and is
 * not null. Only then does DoBind subscribe a handler, picked from the property's type and the
 * Conditon setting. Each handler reduces the property value to a bool and passes it to
 * OnValueChanged, which sets CanvasGroup.blocksRaycasts or, when there is no CanvasGroup,
 * Image.raycastTarget. DoBind repeats Check's lookups without null checks, so it depends on Check
 * having passed first.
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
    public class BlockRaycastBindingComponent : ViewComponent
    {
        /// <summary>
        /// Base name of the view-model property, without the "Property" suffix that _propertyName
        /// appends.
        /// </summary>
        public string PropertyName;

        public MyEnumCondition Conditon;
        /// <summary>
        /// Threshold for the int comparisons; bool properties ignore it. The handler closures read
        /// this field on every change, so an edit made after binding applies to the next value.
        /// </summary>
        public double ConditionValue;

        /// <summary>
        /// Reflection looks up the backing P&lt;&gt; member, so PropertyName "IsBusy" resolves to
        /// "IsBusyProperty".
        /// </summary>
        string _propertyName => PropertyName + "Property";

        CanvasGroup _canvasGroup;
        Image _image;
        public override void Bind(ViewBase view)
        {
            base.Bind(view);
            // Both components are fetched once here so OnValueChanged avoids a lookup on every
            // change; either one may be null.
            _canvasGroup = GetComponent<CanvasGroup>();
            _image = GetComponent<Image>();
            if (Check())
                DoBind(view);
        }
        public bool Check()
        {
            var viewString = View.GetType().Name;
            // Drops the last four characters of the view type name to get the view-model property
            // name, so "BoardView" becomes "Board". A type name shorter than four characters makes
            // Substring throw.
            var viewModelString = viewString.Substring(0, viewString.Length - 4);

            // The null-conditional keeps a missing property from throwing, so a missing property
            // and a non-ViewModel value both reach the null branch below.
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

            // Accepts only a closed form of the generic P<>, so a plain type or any other generic
            // wrapper is rejected.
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
            var viewString = View.GetType().Name;
            var viewModelString = viewString.Substring(0, viewString.Length - 4);

            var viewModelObject = View.GetType().GetProperty(viewModelString).GetValue(View, null) as ViewModel;

            var viewModelType = viewModelObject.GetType();
            var propertyInfo = viewModelType.GetProperty(_propertyName);

            var propertyValue = propertyInfo.GetValue(viewModelObject, null);
            // Only P<bool> and P<int> are handled; any other P<> type binds nothing and logs
            // nothing.
            if (propertyValue is P<bool>)
            {
                if (Conditon == MyEnumCondition.True)
                {
                    view.BindProperty((P<bool>)propertyValue, OnValueChanged);

                }
                else if (Conditon == MyEnumCondition.False)
                {
                    // Inverts the value so that with False, blocking turns off while the property
                    // is false.
                    view.BindProperty((P<bool>)propertyValue, (value) => OnValueChanged(!value));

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

                    view.BindProperty((P<int>)propertyValue, (value) => OnValueChanged(value > ConditionValue));

                }
                else if (Conditon == MyEnumCondition.GreaterOrEqual)
                {

                    view.BindProperty((P<int>)propertyValue, (value) => OnValueChanged(value >= ConditionValue));

                }
                else if (Conditon == MyEnumCondition.Equal)
                {

                    // Because value is an int, this holds only when ConditionValue is exactly that
                    // whole number. With ConditionValue 3, a value of 3 gives true; with 3.5, no
                    // value ever matches.
                    view.BindProperty((P<int>)propertyValue, (value) => OnValueChanged(Math.Abs(value - ConditionValue) < double.Epsilon));

                }
                else if (Conditon == MyEnumCondition.LessOrEqual)
                {

                    view.BindProperty((P<int>)propertyValue, (value) => OnValueChanged(value <= ConditionValue));

                }
                else if (Conditon == MyEnumCondition.Less)
                {
                    view.BindProperty((P<int>)propertyValue, (value) => OnValueChanged(value < ConditionValue));

                }
                else
                {
                    Debug.LogError("Condition doesn't match : Property=" + propertyValue + " Conditon=" + Conditon);

                }
            }

        }

        /// <summary>
        /// A true value means the condition holds and turns raycast blocking off; false turns it
        /// back on. When both components exist, the CanvasGroup wins over the Image.
        /// </summary>
        public void OnValueChanged(bool value)
        {
            if (_canvasGroup != null)
                _canvasGroup.blocksRaycasts = !value;
            else if (_image != null)
                _image.raycastTarget = !value;
            else
                Debug.LogError(gameObject + " doesn't contain a CanvasGroup neither Image");
        }
    }
}
