/*
 * Writes a view-model property into a UI label as formatted text. On bind, Check caches the legacy
 * Text and TextMeshPro components and requires at least one of them. It also verifies by
 * reflection that the named P<> property exists and is not null. DoBind then normalises
 * DisplayFormat and subscribes one handler for each label present. Int and float values have
 * NumberAdd added and are formatted with ToStringFormat before being placed into DisplayFormat;
 * strings go in unchanged.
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
    public class GenericTextBindingComponent : ViewComponent
    {
        public string PropertyName;
        /// <summary>
        /// Composite format that must contain "{0}". DoBind replaces an empty value, or one without
        /// the placeholder, with "{0}" and overwrites this serialized field.
        /// </summary>
        public string DisplayFormat = "{0}";
        /// <summary>
        /// Numeric format passed to ToString for int and float values, such as "00" or "N0".
        /// </summary>
        public string ToStringFormat;
        /// <summary>
        /// Offset added before formatting, so a zero-based index of 4 with NumberAdd 1 shows as 5.
        /// </summary>
        public int NumberAdd;

        /// <summary>
        /// Names the backing member, so "Score" is looked up as "ScoreProperty".
        /// </summary>
        string _propertyName => PropertyName + "Property";
        Text _text;
        TMPro.TextMeshProUGUI _textMesh;
        public override void Bind(ViewBase view)
        {
            base.Bind(view);

            if (Check())
                DoBind(view);
        }

        public bool Check()
        {
            var viewString = View.GetType().Name;
            var viewModelString = viewString.Substring(0, viewString.Length - 4);

            var viewModelObject = View.GetType().GetProperty(viewModelString)?.GetValue(View, null) as ViewModel;

            // These are cached in Check rather than DoBind, so DoBind relies on Check having run
            // first.
            _text = GetComponent<Text>();
            _textMesh = GetComponent<TMPro.TextMeshProUGUI>();
            if (_text == null && _textMesh == null)
            {
                Debug.LogError("Neither Text nor TextMesh found on this component");
                return false;
            }
            if (viewModelObject == null)
            {
                Debug.LogError("Error : " + viewModelString + "ViewModel Not Found");
                return false;
            }

            var viewModelType = viewModelObject.GetType();
            var propertyInfo = viewModelType.GetProperty(_propertyName);

            if (propertyInfo == null)
            {
                Debug.LogError("Error : " + viewModelString + " doesn't contain  " + _propertyName);
                return false;
            }

            if (!propertyInfo.PropertyType.IsGenericType || propertyInfo.PropertyType.GetGenericTypeDefinition() != typeof(P<>))
            {
                Debug.LogError("Error : " + _propertyName + " is not a Property");
                return false;
            }

            var value = propertyInfo.GetValue(viewModelObject, null);
            if (value == null)
            {
                Debug.LogError("Error : " + _propertyName + " is Null");
                return false;
            }

            return true;
        }

        public void DoBind(ViewBase view)
        {
            // Normalising here, before any handler is created, means every closure formats with a
            // string that contains "{0}".
            if (DisplayFormat == string.Empty)
                DisplayFormat = "{0}";
            else if (!DisplayFormat.Contains("{0}"))
            {
                Debug.Log("DisplayFormat is not valid");
                DisplayFormat = "{0}";

            }
            var viewString = View.GetType().Name;
            // Strips the last four characters of the view type name, so "HudView" gives the
            // view-model property "Hud".
            var viewModelString = viewString.Substring(0, viewString.Length - 4);

            var viewModelObject = View.GetType().GetProperty(viewModelString).GetValue(View, null) as ViewModel;

            var viewModelType = viewModelObject.GetType();
            var propertyInfo = viewModelType.GetProperty(_propertyName);

            var propertyValue = propertyInfo.GetValue(viewModelObject, null);
            // The Text and TextMeshPro blocks are independent rather than else-if, so a GameObject
            // with both components gets both labels updated.
            if (_text != null)
            {
                if (propertyValue is P<int>)
                {
                    // Worked example: value 4, NumberAdd 1, ToStringFormat "00" and DisplayFormat
                    // "Level {0}" give "Level 05".
                    view.BindProperty((P<int>)propertyValue, (value) => { _text.text = string.Format(DisplayFormat, (value + NumberAdd).ToString(ToStringFormat)); });

                }
                else if (propertyValue is P<float>)
                {
                    // A float plus an int stays a float, so ToStringFormat applies float formats
                    // such as "F1".
                    view.BindProperty((P<float>)propertyValue, (value) => { _text.text = string.Format(DisplayFormat, (value + NumberAdd).ToString(ToStringFormat)); });

                }
                else if (propertyValue is P<string>)
                {
                    view.BindProperty((P<string>)propertyValue, (value) => { _text.text = string.Format(DisplayFormat, value); });

                    // Writes the current string once right away; only the string case does this.
                    _text.text = string.Format(DisplayFormat, ((P<string>)propertyValue).Value);

                }
                else
                {
                    // Bool and other P<> types end up here, and the text is left unchanged.
                    Debug.LogError(propertyValue.GetType() + " is not supported currently");

                }

            }
            if (_textMesh != null)
            {

                if (propertyValue is P<int>)
                {
                    view.BindProperty((P<int>)propertyValue, (value) => { _textMesh.text = string.Format(DisplayFormat, (value + NumberAdd).ToString(ToStringFormat)); });

                }
                else if (propertyValue is P<float>)
                {
                    view.BindProperty((P<float>)propertyValue, (value) => { _textMesh.text = string.Format(DisplayFormat, (value + NumberAdd).ToString(ToStringFormat)); });

                }
                else if (propertyValue is P<string>)
                {
                    view.BindProperty((P<string>)propertyValue, (value) => { _textMesh.text = string.Format(DisplayFormat, value); });

                    _textMesh.text = string.Format(DisplayFormat, ((P<string>)propertyValue).Value);

                }
                else
                {
                    Debug.LogError(propertyValue.GetType() + " is not supported currently");

                }

            }
        }
    }
}
