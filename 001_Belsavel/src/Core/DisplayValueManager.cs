/*
 * Lets the UI show a value that differs for a while from the stored one. DisplayValue<T> keeps an
 * adjustment on top of a live getter, and the shown value is the actual value plus the adjustment.
 * OnValueChanged fires with true when the adjustment changes and with false when the underlying
 * value changes. Adjustments are cleared on every scene change. DisplayValueManager's static
 * constructor creates such values for experience, cash and favor, each wired to its source's
 * change event, and stores them in a registry per value type. Static calls look them up by key and
 * do nothing or return default when a key is missing.
 */
using System;
using System.Collections.Generic;
using Belsavel.Currency;
using UserInfo = Belsavel.Core.UserInfo;

namespace Belsavel.Core
{
    public class DisplayValue<T> : ISceneChangeResettable, IDisplayValue<T>
    {
        /// <summary>
        /// Starts at default(T) and goes back to it in ClearAdjustment. For the numeric types used
        /// here that is 0, so the display then equals the actual value.
        /// </summary>
        private T _adjustmentValue;
        private Func<T> _getter;
        private Func<T, T, T> _adder;
        private Action<Action> _registrar;
        private Action<Action> _cleaner;
        
        private S8Event<bool> _onAdjustmentValueChanged = new S8Event<bool>();
        public event Action<bool> OnValueChanged {
            add {
                _onAdjustmentValueChanged += value;
            }
            remove {
                _onAdjustmentValueChanged -= value;
            }
        }
        
        /// <summary>
        /// registrar receives OnActualValueChanged at once, so the source is subscribed from
        /// construction, and cleaner receives the same method in Cleanup. The object also stays on
        /// the scene-change reset list until Cleanup.
        /// </summary>
        public DisplayValue(Func<T> getter, Func<T, T, T> adder, Action<Action> registrar, Action<Action> cleaner)
        {
            _adder = adder;
            _getter = getter;
            _registrar = registrar;
            _cleaner = cleaner;
            
            _registrar(OnActualValueChanged);
            
            SceneChangeResettableManager.Register(this);
        }
        
        public void Cleanup()
        {
            _cleaner(OnActualValueChanged);
            SceneChangeResettableManager.Unregister(this);
        }
        
        private void OnActualValueChanged()
        {
            _onAdjustmentValueChanged.Invoke(false);
        }
        
        /// <summary>
        /// Example: actual cash 100 with an adjustment of −30 shows 70. Once cash really drops to
        /// 70 and the adjustment is cleared, it still shows 70.
        /// </summary>
        public T GetDisplayValue()
        {
            return _adder(GetActualValue(), _adjustmentValue);
        }
        
        public T GetActualValue() {
            return _getter();
        }
        
        /// <summary>
        /// Adjustments add up through the adder, so −30 then −20 leaves −50. The event fires only
        /// if the sum changed, so adding 0 is silent.
        /// </summary>
        public void AdjustDisplayValue(T adjustment)
        {
            T oldValue = _adjustmentValue;
            _adjustmentValue = _adder(_adjustmentValue, adjustment);
            if (false == EqualityComparer<T>.Default.Equals(oldValue, _adjustmentValue))
            {
                _onAdjustmentValueChanged.Invoke(true);
            }
        }
        
        public void ClearAdjustment()
        {
            T oldValue = _adjustmentValue;
            _adjustmentValue = default(T);
            if (false == EqualityComparer<T>.Default.Equals(oldValue, _adjustmentValue))
            {
                _onAdjustmentValueChanged.Invoke(true);
            }
        }
        
        /// <summary>
        /// Drops any pending adjustment on scene change, so no offset is carried into the next
        /// scene.
        /// </summary>
        public void ResetOnSceneChange()
        {
            ClearAdjustment();
        }
    }
    
    public class DisplayValueManager
    {
        /// <summary>
        /// Registry keys. Experience is registered as long, and cash and favor as int, so lookups
        /// must use the matching type argument or they miss and return default.
        /// </summary>
        public static string kCashKey = "SHARED_CASH";
        public static string kFavorKey = "SHARED_FAVOR";
        public static string kExpKey = "SHARED_EXP";
        
        protected DisplayValueManager()
        {
        }
        
        /// <summary>
        /// Runs once, on first use of any static member, so the three values exist before the first
        /// lookup.
        /// </summary>
        static DisplayValueManager() {
            RegisterExp();   
            RegisterCash();
            RegisterFavor();
        }
        
        private static void RegisterExp()
        {
            // Holds the wrapper that is currently subscribed, so the registrar can remove it
            // before adding a new one and the cleaner can remove it later. The cleaner ignores its
            // action argument for this reason.
            Action<UserInfo.UserInfoKeyType> callback = null;
            IDisplayValue<long> expDisplayValue 
                = new DisplayValue<long>(
                    () => {
                        return GameContextModel<Belsavel.Core.GameContext.IUserInfoMessage, UserInfo>.Instance.Experience;
                    },
                    (long left, long right) => {
                        return left + right;
                    },
                    (Action action) => {
                        if(null != callback) {
                            UserInfo.OnUserInfoChanged -= callback;
                        }
                        // Only experience changes reach the display value; other user-info keys
                        // are filtered out.
                        callback = (UserInfo.UserInfoKeyType keyType) =>
                        {
                            if (keyType == UserInfo.UserInfoKeyType.Experience)
                            {
                                action();
                            }
                        };
                        UserInfo.OnUserInfoChanged += callback;
                    },
                    (Action action) => {
                        UserInfo.OnUserInfoChanged -= callback;
                    }
                );
            
            RegisterIDisplayValue(kExpKey, expDisplayValue);
        }
        
        private static void RegisterCash()
        {
            Action<CurrencyType> callback = null;
            IDisplayValue<int> cashDisplayValue
                = new DisplayValue<int>(
                    () => 
                    {
                        return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.Cash);
                    },
                    (int left, int right) =>
                    {
                        return left + right;
                    },
                    (Action action) => {
                        if(null != callback) {
                            LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= callback; 
                        }
                        // Filters the same way as RegisterExp, using the currency type instead of
                        // a user-info key.
                        callback = (CurrencyType currencyType) =>
                        {
                            if (currencyType == CurrencyType.Cash)
                            {
                                action();
                            }
                        };
                        LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += callback;
                    },
                    (Action action) => {
                        LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= callback;
                    }
                );
            
            RegisterIDisplayValue(kCashKey, cashDisplayValue);
        }
        
        private static void RegisterFavor()
        {
            Action<CurrencyType> callback = null;
            IDisplayValue<int> favorDisplayValue
                = new DisplayValue<int>(
                    () => 
                    {
                        return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.Favor);
                    },
                    (int left, int right) =>
                    {
                        return left + right;
                    },
                    (Action action) => {
                        if(null != callback) {
                            LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= callback; 
                        }
                        callback = (CurrencyType currencyType) =>
                        {
                            if (currencyType == CurrencyType.Favor)
                            {
                                action();
                            }
                        };
                        LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += callback;
                    },
                    (Action action) => {
                        LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= callback;
                    }
                );
            
            RegisterIDisplayValue(kFavorKey, favorDisplayValue);
        }
        
        protected static void RegisterIDisplayValue<T>(string valueKey, IDisplayValue<T> displayValue)
        {
            Registry<IDisplayValue<T>>.Instance.Register(valueKey, displayValue);
        }
        
        /// <summary>
        /// When no object is given, the one under the key is looked up and cleaned up before
        /// removal, which releases its source subscription.
        /// </summary>
        protected static void UnregisterIDisplayValue<T>(string valueKey, IDisplayValue<T> displayValue = null)
        {
            if (null == displayValue) {
                displayValue = Registry<IDisplayValue<T>>.Instance.NamedObject(valueKey);
            }
            if (displayValue != null) {
                displayValue.Cleanup();
            }
            Registry<IDisplayValue<T>>.Instance.Unregister(valueKey);
        }
        
        /// <summary>
        /// A missing key or a mismatched type argument silently skips the subscription.
        /// </summary>
        public static void RegisterOnValueChanged<T>(string valueKey, Action<bool> callback)
        {
            IDisplayValue<T> displayValue = Registry<IDisplayValue<T>>.Instance.NamedObject(valueKey);
            if (null == displayValue) {
                return;
            }
            
            displayValue.OnValueChanged += callback;
        }
        
        public static void UnregisterOnValueChanged<T>(string valueKey, Action<bool> callback)
        {
            IDisplayValue<T> displayValue = Registry<IDisplayValue<T>>.Instance.NamedObject(valueKey);
            if (null == displayValue) {
                return;
            }
            
            displayValue.OnValueChanged -= callback;
        }
        
        /// <summary>
        /// Example: GetDisplayValue&lt;long&gt;(kExpKey) finds the experience value, while
        /// GetDisplayValue&lt;int&gt;(kExpKey) searches the int registry and returns 0.
        /// </summary>
        public static T GetDisplayValue<T>(string valueKey)
        {
            IDisplayValue<T> displayValue = Registry<IDisplayValue<T>>.Instance.NamedObject(valueKey);
            if (null == displayValue) {
                return default(T);
            }
            
            return displayValue.GetDisplayValue();
        }
        
        public static T GetActualValue<T>(string valueKey)
        {
            IDisplayValue<T> displayValue = Registry<IDisplayValue<T>>.Instance.NamedObject(valueKey);
            if (null == displayValue)
            {
                return default(T);
            }
            
            return displayValue.GetActualValue();
        }
        
        public static void AdjustDisplayValue<T>(string valueKey, T adjustment)
        {
            IDisplayValue<T> displayValue = Registry<IDisplayValue<T>>.Instance.NamedObject(valueKey);
            if (null == displayValue) {
                return;
            }
            
            displayValue.AdjustDisplayValue(adjustment);
        }
        
        /// <summary>
        /// Builds keys such as 'CurrencyId3Key' for currency id 3; nothing in this class registers
        /// a value under such keys.
        /// </summary>
        public static string GetKeyForCurrencyId(int currencyId)
        {
            return String.Format("CurrencyId{0}Key", currencyId);
        }
    }
}
