/*
 * Writes a property of each received event into the Text on this object. Numbers get NumberAdd
 * added and are formatted with ToStringFormat, then inserted into DisplayFormat. Strings are
 * inserted unchanged. Check requires the event type, the property, and a numeric or string
 * property type.
 */
namespace MatchThree
{
    using System;
    using System.Reflection;
    using Invert.Core;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;
    using uFrame.IOC;
    using uFrame.Kernel;
    using ServiceProvider = uFrame.Kernel.ServiceProvider;

    [RequireComponent(typeof(Text))]
    public class TextBindingOnEventComponent : OnEventComponentBase
    {
        public string PropertyName;

        /// <summary>
        /// Composite format whose {0} receives the value.
        /// </summary>
        public string DisplayFormat = "{0}";

        public string ToStringFormat;

        /// <summary>
        /// Added before formatting: a value of 0 with NumberAdd 1 and DisplayFormat "Level {0}"
        /// shows "Level 1".
        /// </summary>
        public int NumberAdd;
        
        private Text _text;

        public override void Active ()
        {
            base.Active ();
            // Runs after base.Active has subscribed, so an event raised during subscription would
            // find _text unset.
            _text = GetComponent<Text>();
        }
        
        public override void Handler<T>(T data)
        {     
            base.Handler(data);

            var prop = TypeOfEvent.GetProperty(PropertyName);
            var value = prop.GetValue(data, null);
            if (value is int)
            {
                // Example: int 1234, ToStringFormat "N0", DisplayFormat "Score: {0}" gives "Score:
                // 1,234" in an English culture.
                _text.text = string.Format(DisplayFormat, ((int)value + NumberAdd).ToString(ToStringFormat));
            }
            if (value is float) {
                _text.text = string.Format (DisplayFormat, ((float)value + NumberAdd).ToString (ToStringFormat));
            }
            if (value is double) {
                _text.text = string.Format (DisplayFormat, ((double)value + NumberAdd).ToString (ToStringFormat));
            }
            if (value is float) {
                _text.text = string.Format (DisplayFormat, ((float)value + NumberAdd).ToString (ToStringFormat));
            }
            if (value is decimal) {
                _text.text = string.Format (DisplayFormat, ((decimal)value + NumberAdd).ToString (ToStringFormat));
            }
            // These go through Int64; a ulong above long.MaxValue makes Convert.ToInt64 throw
            // OverflowException.
            if (value is long || value is ulong || value is uint || value is short || value is ushort || value is byte || value is sbyte) {
                _text.text = string.Format (DisplayFormat, (Convert.ToInt64 (value) + NumberAdd).ToString (ToStringFormat));
            }
            if (value is string)
            {
                // NumberAdd and ToStringFormat don't apply to strings. A null value matches no
                // branch and leaves the text unchanged.
                _text.text = string.Format(DisplayFormat, value);
            }
        }

        public override bool Check ()
        {   
            var eventClass = Type.GetType(GetType().Namespace + "." + EventName);
            if (eventClass == null)
            {
                Debug.LogError(EventName + " Not found");
                return false;
            }
            var eventProperty = eventClass.GetProperty(PropertyName);
            if (eventProperty == null)
            {
                Debug.LogError(PropertyName + " property not found in " + EventName);
                return false;
            }
            
            if (!eventProperty.PropertyType.IsNumericType() && eventProperty.PropertyType != typeof(String))
            {
                Debug.LogError(PropertyName + " is not string or numeric type");
                return false;
            }
            
            return true;
        }

    }
}
