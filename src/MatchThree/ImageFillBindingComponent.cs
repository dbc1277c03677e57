/*
 * Drives an Image's fillAmount from a float view-model property. On bind, Check caches the Image
 * and finds the view model and its named P<> property by reflection. DoBind subscribes a handler
 * only when that property is a P<float>. Each new value is written straight to fillAmount, which
 * Unity clamps to the range 0 to 1, so 1.5 fills completely and -0.2 shows empty.
 */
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
    public class ImageFillBindingComponent : ViewComponent
    {
        public string PropertyName;

        /// <summary>
        /// Appends the suffix of the backing member, so "Health" is looked up as "HealthProperty".
        /// </summary>
        string _propertyName => PropertyName + "Property";
        Image _img;
        public override void Bind(ViewBase view)
        {
            base.Bind(view);

            if (Check())
                DoBind(view);
        }

        public bool Check()
        {
            var viewString = View.GetType().Name;
            // Removes the last four characters of the view type name, so "TimerView" gives
            // "Timer"; a shorter name makes Substring throw.
            var viewModelString = viewString.Substring(0, viewString.Length - 4);

            var viewModelObject = View.GetType().GetProperty(viewModelString).GetValue(View, null) as ViewModel;

            // Cached here so that DoBind and its handler reuse the same Image; DoBind reads it
            // without fetching it again.
            _img = GetComponent<Image>();
            if (_img == null)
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
            // GetProperty matches only public members by exact, case-sensitive name.
            var propertyInfo = viewModelType.GetProperty(_propertyName);

            if (propertyInfo == null)
            {
                Debug.LogError("Error : " + viewModelString + " doesn't contain  " + _propertyName);
                return false;
            }

            if (propertyInfo.PropertyType.IsAssignableFrom(typeof(P<>)))
            {
                Debug.LogError("Error : " + _propertyName + " is not a Property");
                return false;
            }

            // A null P<> would leave DoBind nothing to subscribe to, so binding stops here.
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
            var viewString = View.GetType().Name;
            var viewModelString = viewString.Substring(0, viewString.Length - 4);

            var viewModelObject = View.GetType().GetProperty(viewModelString).GetValue(View, null) as ViewModel;

            var viewModelType = viewModelObject.GetType();
            var propertyInfo = viewModelType.GetProperty(_propertyName);

            var propertyValue = propertyInfo.GetValue(viewModelObject, null);
            if (_img != null)
            {
                // Only float is accepted; an int or bool property only logs and leaves the fill
                // unchanged.
                if (propertyValue is P<float>)
                {
                    view.BindProperty((P<float>)propertyValue, (value) => { _img.fillAmount = value; });

                }
                else
                {
                    Debug.LogError("Property is not float type");

                }

            }
        }
    }
}
