/*
 * Shows or hides its own game object from a property of each event it receives through the base
 * class subscription. Handler reads PropertyName by reflection and tests the value against
 * Conditon and ConditionValue. Showing re-enables InAnims and plays MoveIn. Hiding resets and
 * disables them before deactivating the object.
 */
namespace MatchThree
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using Invert.Core;
    using UnityEngine;
    using UnityEngine.UI;
    using UniRx;
    using uFrame.IOC;
    using uFrame.Kernel;
    using ServiceProvider = uFrame.Kernel.ServiceProvider;

    public class ActiveBindingOnEventComponent : OnEventComponentBase
    {
        /// <summary>
        /// Must name a public property of the event type; Check fails otherwise and no subscription
        /// is made.
        /// </summary>
        public string PropertyName;

        public MyEnumCondition Conditon;

        /// <summary>
        /// Only read for int values, compared as a double.
        /// </summary>
        public double ConditionValue;

        public List<GAui> InAnims = new List<GAui> ();

        public override void Active ()
        {
            base.Active ();
        }

        public override void Handler<T> (T data)
        {
            base.Handler (data);
            // TypeOfEvent is set by the base Active only after Check passes, so a handler never
            // runs with it unset.
            var prop = TypeOfEvent.GetProperty(PropertyName);

            var value = prop.GetValue(data, null);

            // Only a boxed int matches here. Other numeric types fall to the last branch, where
            // only Null and NotNull act. A condition that doesn't fit the value's type leaves the
            // object as it is.
            if (value is int)
            {
                if (Conditon == MyEnumCondition.Greater)
                {
                    SetActive((int)value > ConditionValue);
                }
                else if (Conditon == MyEnumCondition.GreaterOrEqual)
                {
                    SetActive((int)value >= ConditionValue);
                }
                else if (Conditon == MyEnumCondition.Equal)
                {
                    // Equality within 0.001: a value of 3 matches 3.0 but not 3.5.
                    SetActive(Math.Abs((int)value - ConditionValue) < 0.001f);
                }
                else if (Conditon == MyEnumCondition.LessOrEqual)
                {
                    SetActive((int)value <= ConditionValue);
                }
                else if (Conditon == MyEnumCondition.Less)
                {
                    SetActive((int)value < ConditionValue);
                }

            }
            else if (value is bool)
            {
                if (Conditon == MyEnumCondition.True)
                {
                    SetActive((bool) value);
                }
                else if (Conditon == MyEnumCondition.False)
                {
                    SetActive((bool)value == false);
                }
            }
            else
            {
                if (Conditon == MyEnumCondition.Null)
                {
                    // Reached for null and for any non-int, non-bool value, so NotNull shows the
                    // object for a string or float.
                    SetActive (value == null);
                }
                else if (Conditon == MyEnumCondition.NotNull)
                {
                    SetActive (value != null);
                }
            }
        }

        void SetActive (bool active)
        {
            if (active) {
                // The object is activated before AnimIn runs, so the activeInHierarchy test there
                // can see its anims as active.
                gameObject.SetActive(true);
                Observable.FromCoroutine(AnimIn).Subscribe();
            } else {
                foreach (var item in InAnims) {
                    // Disabling here is why AnimIn re-enables each anim before moving it in.
                    item.Reset();
                    item.enabled = false;
                }
                gameObject.SetActive(false);
            }
        }

        public virtual IEnumerator AnimIn ()
        {
            foreach (var anim in InAnims) {
                if (!anim.enabled) {
                    anim.enabled = true;
                }
            }
            foreach (var anim in InAnims) {
                if (anim.gameObject.activeInHierarchy) {
                    anim.MoveIn ();
                }                  
            }
            // Polls every 0.05 s until no anim in the list reports animating.
            while (InAnims.IsAnimating()) {
                yield return new WaitForSeconds (0.05f);
            }
            yield return null;
        }

        public override bool Check ()
        {   
            // The event type is looked up by name in this class's namespace, so EventName holds a
            // bare class name.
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

            return true;
        }
    }
}
