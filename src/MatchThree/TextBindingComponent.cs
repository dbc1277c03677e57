/*
 * Shows a view model value in a Unity UI Text component. Bind caches the Text, and Check uses
 * reflection to find the view's view model and its P<T> member named PropertyName plus "Property".
 * Only if every lookup succeeds does DoBind register a callback that rewrites the text. Int and
 * float values are offset by NumberAdd and formatted with ToStringFormat; string values are only
 * wrapped in DisplayFormat.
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
using UnityEngine.UI;



namespace MatchThree
{
    [RequireComponent(typeof(Text))]
    public class TextBindingComponent : ViewComponent 
    {
        public string PropertyName;
        public string ToStringFormat;
        /// <summary>
        /// Added to int and float values before formatting; string properties ignore it.
        /// </summary>
        public int NumberAdd;
        Text Text;
        public string DisplayFormat = "{0}";

        private string _propertyName
        {
            // For PropertyName "Score" this yields "ScoreProperty", the member looked up on the
            // view model.
            get { return PropertyName + "Property"; }
        }

        public override void Bind(ViewBase view)
        {
            base.Bind(view);
            // Must be cached before Check, which fails when the Text is missing.
            Text = GetComponent<Text>(); 
            if (Check())
            {
                DoBind(view);
            }
        }
        public bool Check()
        {
            var viewTypeName = View.GetType().Name;
            // Dropping four characters maps a view type such as PlayerView to Player, the view
            // property expected to hold its view model.
            var viewModelName = viewTypeName.Substring(0, viewTypeName.Length - 4); // Cut View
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
            // Any closed P<T> passes here; the element type is only tested in DoBind, so a
            // P<double> passes yet reaches the unsupported branch.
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
        /// <summary>
        /// Repeats Check's lookups without null guards, so it must run only after Check returned
        /// true, as Bind does.
        /// </summary>
        public void DoBind(ViewBase view)
        {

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
            var viewModelName = viewTypeName.Substring(0, viewTypeName.Length - 4); // Cut View
            var viewModel = View.GetType().GetProperty(viewModelName).GetValue(View, null) as ViewModel;
            PropertyInfo propertyInfo = viewModel.GetType().GetProperty(_propertyName);
            var property = propertyInfo.GetValue(viewModel, null);

            if (property is uFrame.MVVM.P<int>)
            {
                // Example: value 5, NumberAdd 1, ToStringFormat "D3", DisplayFormat "Score: {0}"
                // renders "Score: 006".
                ViewBindings.BindProperty<int>(view, property as uFrame.MVVM.P<int>, (x) =>
                                        Text.text = string.Format(DisplayFormat, (x + NumberAdd).ToString(ToStringFormat)));
            }
            else if (property is uFrame.MVVM.P<float>)
            {
                ViewBindings.BindProperty<float>(view, property as uFrame.MVVM.P<float>, (x) =>
                                       Text.text = string.Format(DisplayFormat, (x+ NumberAdd ).ToString(ToStringFormat)));
            }
            else if (property is uFrame.MVVM.P<string>)
            {
                ViewBindings.BindProperty<string>(view, property as uFrame.MVVM.P<string>, (x) =>
                               Text.text = string.Format(DisplayFormat, x));
                // Writes the current string at once, so the text shows a value before any change
                // arrives.
                Text.text = string.Format(DisplayFormat, (property as uFrame.MVVM.P<string>).Value);
            }
            else
            {
                Debug.LogError(property.GetType() +" is not supported currently");
            }
            
        }

    }
}
