/*
 * Binds a TextMeshProUGUI label to one property of the view's view model, using the same steps as
 * the UI Text version. Bind fetches the label and then calls Check. Check resolves the view model
 * and the property by reflection and logs the first failure. DoBind then normalizes DisplayFormat
 * and registers a typed callback for int, float or string properties.
 */
using System;
using System.Reflection;
using UnityEngine;
using Invert.Common;
using uFrame.MVVM;
using uFrame.MVVM.Converters;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using AnimationType = uFrame.MVVM.ViewModels.AnimationType;
using uFrame.MVVM.Bindings;
using TMPro;

namespace MatchThree
{
    [RequireComponent(typeof(TextMeshProUGUI))]
    public class TextMeshProBindingComponent : ViewComponent 
    {
        public string PropertyName;
        public string ToStringFormat;
        public int NumberAdd;
        TextMeshProUGUI Text;
        /// <summary>
        /// A composite format whose {0} receives the formatted value; DoBind replaces an empty
        /// value, or one lacking {0}, with "{0}".
        /// </summary>
        public string DisplayFormat = "{0}";

        private string _propertyName
        {
            get { return PropertyName + "Property"; }
        }

        public override void Bind(ViewBase view)
        {
            base.Bind(view);
            Text = GetComponent<TextMeshProUGUI>(); 
            if (Check())
            {
                DoBind(view);
            }
        }
        public bool Check()
        {
            var viewTypeName = View.GetType().Name;
            var viewModelName = viewTypeName.Substring(0, viewTypeName.Length - 4); // Cut View
            // With the null-conditional, a view lacking that property gives a null view model and
            // the not-found log, not an exception.
            var viewModel = View.GetType().GetProperty(viewModelName)?.GetValue(View, null) as ViewModel;
            if (Text == null)
            {
                Debug.LogError("Error : Text is Null");
                return false;
            }
            if (viewModel == null)
            {
                Debug.LogError("Error : "+ viewModelName + "ViewModel Not Found");
                return false;
            }
            PropertyInfo propertyInfo = viewModel.GetType().GetProperty(_propertyName);
            if (propertyInfo ==  null)
            {
                Debug.LogError("Error : " + viewModelName + " doesn't contain  " + _propertyName);
                return false;
            }
            // The test compares only the generic definition, so any P<T> passes whatever its
            // argument.
            if (!propertyInfo.PropertyType.IsGenericType || propertyInfo.PropertyType.GetGenericTypeDefinition() != typeof(uFrame.MVVM.P<>))
            {
                Debug.LogError("Error : " + _propertyName  + " is not a Property");
                return false;
            }
            var property = propertyInfo.GetValue(viewModel, null);
            if (property == null)
            {
                Debug.LogError("Error : " + _propertyName + " is Null");
                return false;
            }
            return true;
        }
        public void DoBind(ViewBase view)
        {

            // This check runs on every bind, so the replacement also overwrites the serialized
            // field value.
            if (DisplayFormat == string.Empty)
            {
                DisplayFormat = "{0}";
            }
            else if (!DisplayFormat.Contains("{0}"))
            {
                Debug.Log("DisplayFormat is not valid");
                DisplayFormat = "{0}";
            }
            var viewTypeName = View.GetType().Name;
            // Same naming rule as in Check: the last four characters of the view type name are cut
            // off.
            var viewModelName = viewTypeName.Substring(0, viewTypeName.Length - 4); // Cut View
            var viewModel = View.GetType().GetProperty(viewModelName).GetValue(View, null) as ViewModel;
            PropertyInfo propertyInfo = viewModel.GetType().GetProperty(_propertyName);
            var property = propertyInfo.GetValue(viewModel, null);

            if (property is uFrame.MVVM.P<int>)
            {
                ViewBindings.BindProperty<int>(view, property as uFrame.MVVM.P<int>, (x) =>
                                        Text.text = string.Format(DisplayFormat, (x + NumberAdd).ToString(ToStringFormat)));
            }
            else if (property is uFrame.MVVM.P<float>)
            {
                // The sum is a float, so with value 2.5, NumberAdd 1 and ToStringFormat "F1" the
                // label reads "3.5".
                ViewBindings.BindProperty<float>(view, property as uFrame.MVVM.P<float>, (x) =>
                                       Text.text = string.Format(DisplayFormat, (x + NumberAdd).ToString(ToStringFormat)));
            }
            else if (property is uFrame.MVVM.P<string>)
            {
                ViewBindings.BindProperty<string>(view, property as uFrame.MVVM.P<string>, (x) =>
                               Text.text = string.Format(DisplayFormat, x));
                // Unlike the numeric branches, this one also sets the label immediately from the
                // current value.
                Text.text = string.Format(DisplayFormat, (property as uFrame.MVVM.P<string>).Value);
            }
            else
            {
                // Reached for P<T> types other than int, float or string, which Check lets
                // through.
                Debug.LogError(property.GetType() +" is not supported currently");
            }
            
        }

    }
}
