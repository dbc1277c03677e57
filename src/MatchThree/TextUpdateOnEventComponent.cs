/*
 * Writes a number or string into a sibling Text or TextMeshProUGUI. As UpdateFrom selects, the
 * value comes from a property of an incoming event, from a property of a uFrame view's view model,
 * or from PlayerPrefs. Check resolves the reflection path, storing the top-level PropertyInfo and
 * an optional chain of sub-members. Active and Handler only walk that cached chain, so they depend
 * on Check having succeeded. Every path ends in SetText, which adds NumberAdd to numbers and
 * applies both format strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
namespace MatchThree
{
    public partial class TextUpdateOnEventComponent : OnEventComponentBase
    {
        public override void Active()
        {
            base.Active();
            // Both lookups are kept, and SetText writes to whichever of the two components is
            // present, or to both.
            _text = GetComponent<Text>();
            _textMesh = GetComponent<TMPro.TextMeshProUGUI>();
            if (_text == null && _textMesh == null)
            {
                Debug.LogError("Neither Text nor TextMesh found on this component");
            }

			if (UpdateOnStart)
            {
                if (UpdateFrom == UpdateFrom.PlayerPrefs)
                {
                    // Stays null if PlayerPrefType matches none of the three cases, and SetText
                    // then leaves the text unchanged.
                    object value = null;
                    if (PlayerPrefType == PlayerPrefType.Float)
                    {
                        // A missing key gives Unity's default: 0 for GetFloat and GetInt, and an
                        // empty string for GetString.
                        value = PlayerPrefs.GetFloat(this.PlayerPrefKey);
                    }

                    if (PlayerPrefType == PlayerPrefType.Int)
                    {
                        value = PlayerPrefs.GetInt(this.PlayerPrefKey);
                    }

                    if (PlayerPrefType == PlayerPrefType.String)
                    {
                        value = PlayerPrefs.GetString(this.PlayerPrefKey);
                    }

                    SetText(value);
                }

                if (UpdateFrom == UpdateFrom.ViewProperty)
                {
                    // FromCoroutine emits only after WaitKernel finishes, so the view model is
                    // read once the kernel is loaded and View has a view model object.
                    Observable.FromCoroutine(WaitKernel).Subscribe(_ =>
                    {
                        // _viewModelPropertyInfo and _propertyInfo are assigned only in Check, so
                        // Check must have succeeded for the ViewProperty source before this runs.
                        object viewModel = _viewModelPropertyInfo.GetValue(View, null);
                        object value = _propertyInfo.GetValue(viewModel, null);
                        if (UseSubProperty)
                        {
                            // Each cached member is read from the previous value, so with
                            // SubPropertyNames A then B the value becomes value.A and then
                            // value.A.B.
                            foreach (var subPropertyInfo in _subPropertyInfos)
                            {
                                value = ReflectionsUtils.GetValue(subPropertyInfo, value);
                            }
                        }
						SetText(value);

                    });
                }
            }
        }

        /// <summary>
        /// Yields one frame per failed check, first until uFrameKernel reports loaded and then
        /// until View.ViewModelObject is non-null. It ends on the first frame where both already
        /// hold.
        /// </summary>
        private IEnumerator WaitKernel()
        {
            while (!uFrame.Kernel.uFrameKernel.IsKernelLoaded)
            {
                yield return null;
            }
            while (View.ViewModelObject == null)
                yield return null;

        }

        /// <summary>
        /// Picks the value by UpdateFrom and always ends in SetText. For the ViewProperty and
        /// PlayerPrefs sources the incoming data is not read and only triggers a re-read.
        /// </summary>
        public override void Handler<T>(T data)
        {
            base.Handler(data);
            object value = null;
            if (UpdateFrom == UpdateFrom.Event)
            {
                // The property was resolved on the type named by EventName, so data has to be that
                // type or derive from it.
                value = _propertyInfo.GetValue(data, null);
                if (UseSubProperty)
                {
                    foreach (var subPropertyInfo in _subPropertyInfos)
                    {
                        value = ReflectionsUtils.GetValue(subPropertyInfo, value);
                    }
                }
            }

            if (UpdateFrom == UpdateFrom.ViewProperty)
            {
                object viewModel = _viewModelPropertyInfo.GetValue(View, null);
                // Reads the view model as it is when the event arrives, not a value carried by the
                // event.
                value = _propertyInfo.GetValue(viewModel, null);

                if (UseSubProperty)
                {
                    foreach (var subPropertyInfo in _subPropertyInfos)
                    {
                        value = ReflectionsUtils.GetValue(subPropertyInfo, value);
                    }
                }
            }

            if (UpdateFrom == UpdateFrom.PlayerPrefs)
            {
                if (PlayerPrefType == PlayerPrefType.Float)
                {
                    value = PlayerPrefs.GetFloat(this.PlayerPrefKey);
                }

                if (PlayerPrefType == PlayerPrefType.Int)
                {
                    value = PlayerPrefs.GetInt(this.PlayerPrefKey);
                }

                if (PlayerPrefType == PlayerPrefType.String)
                {
                    value = PlayerPrefs.GetString(this.PlayerPrefKey);
                }
            }


            SetText(value);
        }

        /// <summary>
        /// Only numeric and string values are written. Any other type or null leaves the text as it
        /// was.
        /// </summary>
        private void SetText(object value)
        {
            // Numbers get NumberAdd before ToStringFormat, then DisplayFormat wraps the result.
            // For example, 4 with NumberAdd 1, ToStringFormat "D2" and DisplayFormat "Lv {0}"
            // gives "Lv 05".
            if (_text != null)
            {
                if (value is int)
                {
                    _text.text = String.Format(this.DisplayFormat, (((int) value) + NumberAdd).ToString(this.ToStringFormat));
                }

                if (value is Single)
                {
                    _text.text = String.Format(this.DisplayFormat, ((Single)value + NumberAdd).ToString(this.ToStringFormat));
                }

                if (value is Double)
                {
                    _text.text = String.Format(this.DisplayFormat, ((Double)value + NumberAdd).ToString(this.ToStringFormat));
                }

                if (value is float)
                {
                    _text.text = String.Format(this.DisplayFormat, ((float)value + NumberAdd).ToString(this.ToStringFormat));
                }

                if (value is decimal)
                {
                    _text.text = String.Format(this.DisplayFormat, ((decimal)value + NumberAdd).ToString(this.ToStringFormat));
                }

                // These integer types are converted to long before NumberAdd is added, so they
                // share one format path.
                if (value is long || value is ulong || value is uint || value is short || value is ushort || value is byte || value is sbyte)
                {
                    _text.text = String.Format(this.DisplayFormat, (Convert.ToInt64(value) + NumberAdd).ToString(this.ToStringFormat));
                }

                // Strings skip NumberAdd and ToStringFormat; only DisplayFormat applies.
                if (value is string)
                {
                    _text.text = String.Format(this.DisplayFormat, value);
                }
            }

            if (_textMesh != null)
            {
                if (value is int)
                {
                    _textMesh.text = String.Format(this.DisplayFormat, (((int)value) + NumberAdd).ToString(this.ToStringFormat));
                }

                if (value is Single)
                {
                    _textMesh.text = String.Format(this.DisplayFormat, ((Single)value + NumberAdd).ToString(this.ToStringFormat));
                }

                if (value is Double)
                {
                    _textMesh.text = String.Format(this.DisplayFormat, ((Double)value + NumberAdd).ToString(this.ToStringFormat));
                }

                if (value is float)
                {
                    _textMesh.text = String.Format(this.DisplayFormat, ((float)value + NumberAdd).ToString(this.ToStringFormat));
                }

                if (value is decimal)
                {
                    _textMesh.text = String.Format(this.DisplayFormat, ((decimal)value + NumberAdd).ToString(this.ToStringFormat));
                }

                if (value is long || value is ulong || value is uint || value is short || value is ushort || value is byte || value is sbyte)
                {
                    _textMesh.text = String.Format(this.DisplayFormat, (Convert.ToInt64(value) + NumberAdd).ToString(this.ToStringFormat));
                }

                if (value is string)
                {
                    _textMesh.text = String.Format(this.DisplayFormat, value);
                }
            }
        }


        /// <summary>
        /// Validates the configuration and fills the reflection caches used by Active and Handler.
        /// It logs and returns false at the first problem found.
        /// </summary>
        public override bool Check()
        {
			if (this.EventName.Length == 0)
			{
				Debug.LogError("Event class Name must be set");
				return false;
			}

			// Looks the event class up in the namespace of this component's runtime type, so
			// EventName is a bare class name. Without an assembly name, Type.GetType searches only
			// the calling assembly and mscorlib.
			var eventType = Type.GetType(this.GetType().Namespace + "." + this.EventName);
            if (eventType == null)
            {
                Debug.LogError(this.EventName + " Not found");
                return false;
            }
            // The event type lookup above also runs for the ViewProperty and PlayerPrefs sources,
            // so EventName must resolve for them too.
            if (UpdateFrom == UpdateFrom.Event)
            {
                if (this.PropertyName.Length == 0)
                {
                    Debug.LogError("Event Property must be set");
                    return false;
                }

                // GetProperty finds only public properties, so the top-level name cannot be a
                // field. Sub-members can be fields because they are resolved with GetMember.
                this._propertyInfo = eventType.GetProperty(this.PropertyName);
                if (_propertyInfo == null)
                {
                    Debug.LogError(this.PropertyName + " property not found in " + this.EventName);
                    return false;
                }

                // With sub-properties the top-level type is not checked here, and the ViewProperty
                // source gets no type check at all.
                if (!UseSubProperty && !_propertyInfo.PropertyType.IsNumericType() && _propertyInfo.PropertyType != typeof(string))
                {
                    Debug.LogError(this.PropertyName + " is not string or numeric type");
                    return false;
                }
            }

            if (UpdateFrom == UpdateFrom.ViewProperty)
            {
                if (View == null)
                {
                    Debug.LogError("View must be set " + gameObject.name);
                    return false;
                }

				if (this.ViewPropertyName.Length == 0)
				{
					Debug.LogError("View Property must be set");
					return false;
                }

                var viewName = View.GetType().Name;
                // The view-model property name is the view's class name minus its last four
                // characters. For example, a class ScoreBoardView gives ScoreBoard, which must
                // exist as a property on the view's type.
                var viewModelName = viewName.Substring(0, viewName.Length - 4);
                var viewType = View.GetType();
                _viewModelPropertyInfo = viewType.GetProperty(viewModelName);
                if (_viewModelPropertyInfo == null)
                {
                    Debug.LogError(viewModelName + "ViewModel not found in " + viewName);
                    return false;
                }

                // Looked up on the declared type of that view-model property, not on the runtime
                // type of the view model.
                _propertyInfo = _viewModelPropertyInfo.PropertyType.GetProperty(this.ViewPropertyName);
                if (_propertyInfo == null)
                {
                    Debug.LogError(this.ViewPropertyName + " property not found in " + viewModelName + "ViewModel");
                    return false;
                }
            }

            if (UpdateFrom == UpdateFrom.PlayerPrefs)
            {
                if (this.PlayerPrefKey.Length == 0)
                {
                    Debug.LogError("Player Prefs Key must be set");
                    return false;
                }
            }


			

			// Sub-members are resolved only for Event and ViewProperty. For PlayerPrefs,
			// UseSubProperty has no effect, and Active and Handler do not walk the chain there
			// either.
			if (UseSubProperty)
            {
                if (UpdateFrom == UpdateFrom.Event || UpdateFrom == UpdateFrom.ViewProperty)
                {
                    // Cleared first so that calling Check again rebuilds the chain instead of
                    // appending to it.
                    _subPropertyInfos.Clear();
                    for (int i = 0; i < SubPropertyNames.Count; i++)
                    {
                        if (UpdateFrom == UpdateFrom.Event)
                        {
                            // Step i starts from the member resolved at i-1, so the chain is built
                            // strictly in order. The first step starts from the top-level event
                            // member.
                            var parentProperty = i == 0 ? eventType.GetMember(this.PropertyName)[0] : this._subPropertyInfos[i - 1];
                            // FirstOrDefault takes the first public member with that name, whether
                            // property or field, on the type that
                            // ReflectionsUtils.GetUnderlyingType reports for the parent.
                            var currentPropery = ReflectionsUtils.GetUnderlyingType(parentProperty).GetMember(SubPropertyNames[i]).FirstOrDefault();
                            if (currentPropery != null)
                            {
                                _subPropertyInfos.Add(currentPropery);
                            }
                            else
                            {
                                Debug.LogError(SubPropertyNames[i] + " not found in " + parentProperty.Name + "(" + ReflectionsUtils.GetUnderlyingType(parentProperty) + ")");
                                return false;
                            }
                        }

						if (UpdateFrom == UpdateFrom.ViewProperty)
                        {
                            var parentProperty = i == 0 ? _propertyInfo : this._subPropertyInfos[i - 1];
                            var currentPropery = ReflectionsUtils.GetUnderlyingType(parentProperty).GetMember(SubPropertyNames[i]).FirstOrDefault();
                            if (currentPropery != null)
                            {
                                _subPropertyInfos.Add(currentPropery);
                            }
                            else
                            {
                                Debug.LogError(SubPropertyNames[i] + " not found in " + parentProperty.Name + "(" + ReflectionsUtils.GetUnderlyingType(parentProperty) + ")");
                                return false;
                            }
                        }
						
                    }
                }
               
            }
            

			return true;
		}
    }
}
