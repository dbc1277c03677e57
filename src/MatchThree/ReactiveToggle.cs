using System;
using System.Collections;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;

namespace MatchThree
{
    /// <summary>
    /// Follows a shared bool property: each value assigned to it runs IEValueChanged, and Busy
    /// stays set until that coroutine ends. The coroutine runs on UniRx's runner, not on this
    /// object, so it goes on when a subclass deactivates the object. A new value stops the
    /// previous run.
    /// </summary>
    public class ReactiveToggle : uFrameComponent
    {
        public bool Busy;

        protected P<bool> Property;
        private IDisposable _propertySubscription;
        private IDisposable _running;

        /// <summary>
        /// Follows the given property from now on, dropping any property given earlier.
        /// </summary>
        public void Init(P<bool> property)
        {
            if (_propertySubscription != null)
                _propertySubscription.Dispose();
            Property = property;
            _propertySubscription = property.Subscribe(OnValueChanged);
        }

        private void OnValueChanged(bool value)
        {
            if (_running != null)
                _running.Dispose();
            Busy = true;
            _running = Observable.FromCoroutine(() => IEValueChanged(value)).Subscribe(_ => Busy = false);
        }

        /// <summary>
        /// Puts the toggle back in its starting state without animating.
        /// </summary>
        public virtual void ResetToggle()
        {
        }

        /// <summary>
        /// Shows the object when on and hides it when off.
        /// </summary>
        public virtual IEnumerator IEValueChanged(bool value)
        {
            gameObject.SetActive(value);
            yield break;
        }

        protected override IEnumerator Start()
        {
            return base.Start();
        }

        void OnDestroy()
        {
            if (_propertySubscription != null)
                _propertySubscription.Dispose();
            if (_running != null)
                _running.Dispose();
        }
    }
}
