/*
 * Builds and publishes an event whose class is named in EventClassName, filling its properties
 * from four inspector lists of key and value descriptors. Awake validates with Check and, if a
 * Button is present, hooks PublishEvent to its click. PublishEvent checks again and creates the
 * event with its parameterless constructor. It then sets each listed property, converting to the
 * property's type, and publishes through the inherited Publish.
 */
namespace MatchThree
{
    using System;
    using System.Collections.Generic;
    using Invert.Core;
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using ServiceProvider = uFrame.Kernel.ServiceProvider;

    public class PublishEventButton : uFrameComponent
    {
        /// <summary>
        /// A bare class name, resolved in this component's namespace.
        /// </summary>
        public string EventClassName;
        public List<BooleanPropertyDescriptor> BooleanProperties;
        public List<IntegerPropertyDescriptor> IntegerProperties; 
        public List<FloatPropertyDescriptor> FloatProperties;
        public List<StringPropertyDescriptor> StringProperties;

        public void Awake()
        {
            // A failed check here means the click listener is never added, so the button does
            // nothing.
            if (!Check())
            {
                Debug.LogError("There is something wrong");
                return;
            }

            var button = GetComponent<Button>();
            // Without a Button, PublishEvent has to be called by other code.
            if (button != null)
            {
                button.onClick.AddListener(PublishEvent);
            }
        }

        public void PublishEvent()
        {
            // Checked again on every publish; a failing setup logs and publishes nothing.
            if (!Check())
            {
                Debug.LogError("There is something wrong");
                return;
            }
            var eventClass = Type.GetType(GetType().Namespace + "." + EventClassName);

            // Needs a public parameterless constructor, or the call throws.
            var eventInstance = System.Activator.CreateInstance(eventClass);

            // Lists apply in the order boolean, integer, float, string, so a key repeated in a
            // later list overwrites the earlier value.
            foreach (BooleanPropertyDescriptor prop in BooleanProperties)
            {
                var eventProperty = eventClass.GetProperty(prop.Key);

                // Convert.ChangeType lets a stored value fill a property of another convertible
                // type. A value that cannot convert throws and stops this publish.
                eventProperty.SetValue(eventInstance, Convert.ChangeType(prop.Value, eventProperty.PropertyType), null);
            }

            foreach (IntegerPropertyDescriptor prop in IntegerProperties)
            {
                var eventProperty = eventClass.GetProperty(prop.Key);
                
                eventProperty.SetValue(eventInstance, Convert.ChangeType(prop.Value, eventProperty.PropertyType), null);
            }

            foreach (FloatPropertyDescriptor prop in FloatProperties)
            {
                var eventProperty = eventClass.GetProperty(prop.Key);
                
                eventProperty.SetValue(eventInstance, Convert.ChangeType(prop.Value, eventProperty.PropertyType), null);
            }

            foreach (StringPropertyDescriptor prop in StringProperties)
            {  
                var eventProperty = eventClass.GetProperty(prop.Key);
                
                eventProperty.SetValue(eventInstance, Convert.ChangeType(prop.Value, eventProperty.PropertyType), null);
            }

            // Publishes the filled instance through the inherited Publish.
            Publish(eventInstance);
        }

        /// <summary>
        /// Resolves the class and confirms every key names a property. Property types and setters
        /// are not checked, so conversion problems show up only when publishing.
        /// </summary>
        public bool Check()
        {
            var eventClass = Type.GetType(GetType().Namespace + "." + EventClassName);
            if (eventClass == null)
            {
                Debug.LogError(EventClassName + " Not found");
                return false;
            }

            // Returns on the first missing key, so only that one is logged.
            foreach (BooleanPropertyDescriptor prop in BooleanProperties)
            {
                var eventProperty = eventClass.GetProperty(prop.Key);
                if (eventProperty == null)
                {
                    Debug.LogError(prop.Key + " property Not found");
                    return false;
                }
            }
            
            foreach (IntegerPropertyDescriptor prop in IntegerProperties)
            {
                var eventProperty = eventClass.GetProperty(prop.Key);
                if (eventProperty == null)
                {
                    Debug.LogError(prop.Key + " property Not found");
                    return false;
                }
            }
            
            foreach (FloatPropertyDescriptor prop in FloatProperties)
            {
                var eventProperty = eventClass.GetProperty(prop.Key);
                if (eventProperty == null)
                {
                    Debug.LogError(prop.Key + " property Not found");
                    return false;
                }
            }
            
            foreach (StringPropertyDescriptor prop in StringProperties)
            {   
                var eventProperty = eventClass.GetProperty(prop.Key);
                if (eventProperty == null)
                {
                    Debug.LogError(prop.Key + " property Not found");
                    return false;
                }
            }

            return true;
        }
    }
}
