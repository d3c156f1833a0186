/*
 * Wraps a native logging category handle from the "JalneLio" library, called through P/Invoke. The
 * static lookups wrap a non-zero native pointer in a new Category. If the native call returns zero
 * or the library cannot be loaded, they return one shared instance that holds IntPtr.Zero. Each
 * instance member passes its own handle to a matching native entry point through a private Bridged
 * wrapper. That wrapper catches only DllNotFoundException, so a missing library gives a default
 * value (false, empty string or IntPtr.Zero) and any other exception still propagates. Strings
 * that come back from native code are copied into managed memory and then handed back to
 * FreeString.
 */
using System;
using System.Runtime.InteropServices;

namespace Belsavel.JalneLio {
    public class Category {
        /// <summary>
        /// Native handle passed as the first argument of every instance-level native call;
        /// IntPtr.Zero in the shared fallback instance.
        /// </summary>
        private IntPtr _cppCategory;

        /// <summary>
        /// Returned for every failed lookup, so all failed lookups hand back the same object no
        /// matter which name was asked for.
        /// </summary>
        private static Category _sharedNullCategory = new Category(IntPtr.Zero);

        /// <summary>
        /// Stores the pointer exactly as given, with no check for zero, so a Category can also be
        /// built directly around any native handle.
        /// </summary>
        public Category(IntPtr cppCategory) {
            _cppCategory = cppCategory;
        }

        public bool IsInfoEnabled {
            // Reads false when the library cannot be loaded, since the wrapper's default is kept.
            get { return BridgedIsInfoEnabled(); }
        }

        public bool UsesExtendedInfo {
            // Get and set each go to their own native entry point; a missing library makes the
            // getter return false and the setter do nothing.
            get { return BridgedGetUsesExtendedInfoValue(); }
            set { BridgedSetUsesExtendedInfo(value); }
        }

        public string SchemaMd5 {
            // Empty string when the library is missing or the native side returns a null pointer.
            get { return BridgedGetSchemaMd5(); }
        }

        public PriorityLevel Priority {
            set {
                // Only this setter skips the native call for a zero handle; the enum is passed to
                // native code as its underlying int value.
                if(_cppCategory == IntPtr.Zero) {
                    return;
                }

                BridgedSetPriority((int) value);
            }
        }

        public static Category GetInstanceWithName(string category) {
            // Never returns null: a zero native result or a missing library both give the shared
            // fallback instance.
            return BridgedGetInstanceWithName(category);
        }

        public static Category GetExisting(string category) {
            return BridgedGetExistingWithName(category);
        }

        public static Category GetRoot() {
            return BridgedGetRoot();
        }

        public IntPtr AddNewS8AppenderWithS8Layout(string name, string url, String caBundlePath) {
            // Returns the native pointer produced for the new appender, or IntPtr.Zero when the
            // library cannot be loaded.
            return BridgedAddNewS8AppenderWithS8Layout(name, url, caBundlePath);
        }

        public IntPtr AddNewConsoleAppenderWithS8Layout(string name) {
            return BridgedAddNewConsoleAppenderWithS8Layout(name);
        }

        public void SetMetadata(string schemaMd5, bool useExtendedInfo, int numKeys) {
            BridgedSetMetaData(schemaMd5, useExtendedInfo, numKeys);
        }

        public void SendInfo(IntPtr logMessage) {
            // The message is a native pointer and is passed through unchanged together with this
            // category's handle.
            BridgedSendInfo(logMessage);
        }

        /// Bridged routines
        [DllImport("JalneLio")]
        private static extern IntPtr GetCategoryInstance(string category);
        /// <summary>
        /// Same pattern as the other two lookups: call native, map zero to the shared fallback,
        /// otherwise allocate a new wrapper for the pointer.
        /// </summary>
        private static Category BridgedGetInstanceWithName(string category) {
            try
            {
                IntPtr category_ptr = GetCategoryInstance(category);
                if (category_ptr == IntPtr.Zero)
                {
                    return _sharedNullCategory;
                }

                return new Category(category_ptr);
            }
            catch (System.DllNotFoundException e)
            {
                // A missing library ends in the same result as a zero pointer, so callers cannot
                // tell these two cases apart.
                return _sharedNullCategory;
            }
        }

        [DllImport("JalneLio")]
        private static extern IntPtr GetExistingCategory(string category);
        private static Category BridgedGetExistingWithName(string category) {
            try
            {
                IntPtr category_ptr = GetExistingCategory(category);
                if (category_ptr == IntPtr.Zero)
                {
                    return _sharedNullCategory;
                }

                return new Category(category_ptr);
            }
            catch (System.DllNotFoundException e)
            {
                return _sharedNullCategory;
            }
        }

        [DllImport("JalneLio")]
        private static extern IntPtr GetRootCategory();
        private static Category BridgedGetRoot() {
            try
            {
                IntPtr category_ptr = GetRootCategory();
                if (category_ptr == IntPtr.Zero)
                {
                    return _sharedNullCategory;
                }

                return new Category(category_ptr);
            }
            catch (System.DllNotFoundException e)
            {
                return _sharedNullCategory;
            }
        }

        [DllImport("JalneLio")]
        private static extern void SetCategoryPriority(IntPtr cat, int priority);
        /// <summary>
        /// Called only from the Priority setter, after its zero-handle check.
        /// </summary>
        private void BridgedSetPriority(int priority) {
            try
            {

                SetCategoryPriority(_cppCategory, priority);
            }
            catch (System.DllNotFoundException e)
            {
                // NO-OP
            }
        }

        [DllImport("JalneLio")]
        private static extern void SetCategoryUsesExtendedInfo(IntPtr cat, bool usesExtendedInfo);
        [DllImport("JalneLio")]
        private static extern bool GetCategoryUsesExtendedInfo(IntPtr cat);
        private void BridgedSetUsesExtendedInfo(bool usesExtendedInfo) {
            try
            {
                SetCategoryUsesExtendedInfo(_cppCategory, usesExtendedInfo);
            }
            catch (System.DllNotFoundException e)
            {
                // NO-OP
            }
        }
        private bool BridgedGetUsesExtendedInfoValue()
        {
            // The false default survives when the native call throws DllNotFoundException.
            bool res = false;
            try
            {
                res = GetCategoryUsesExtendedInfo(_cppCategory);
            }
            catch(System.DllNotFoundException e)
            {
                // NO-OP
            }
            return res;
        }

        [DllImport("JalneLio")]
        private static extern IntPtr AddNewS8AppenderWithS8LayoutToCategory(IntPtr category, string name, string url, String caBundlePath);
        private IntPtr BridgedAddNewS8AppenderWithS8Layout(string name, string url, String caBundlePath) {
            // IntPtr.Zero stays the result if the library is missing.
            IntPtr ret = IntPtr.Zero;
            try
            {
                ret = AddNewS8AppenderWithS8LayoutToCategory(_cppCategory, name, url, caBundlePath);
            }
            catch (System.DllNotFoundException e)
            {
                // NO-OP
            }
            return ret;

        }

        [DllImport("JalneLio")]
        private static extern IntPtr AddNewConsoleAppenderWithS8LayoutToCategory(IntPtr category, string name);
        private IntPtr BridgedAddNewConsoleAppenderWithS8Layout(string name) {
            IntPtr ret = IntPtr.Zero;
            try
            {
                ret = AddNewConsoleAppenderWithS8LayoutToCategory(_cppCategory, name);
            }
            catch (System.DllNotFoundException e)
            {
                // NO-OP
            }
            return ret;
        }

        [DllImport("JalneLio")]
        private static extern bool IsCategoryInfoEnabled(IntPtr category);
        private bool BridgedIsInfoEnabled() {
            bool ret = false;
            try {
                ret = IsCategoryInfoEnabled(_cppCategory);
            } catch (System.DllNotFoundException e) {
                // NO-OP
            }
            return ret;
        }

        [DllImport("JalneLio")]
        private static extern void SetCategoryMetaData(IntPtr cat, string schemaMd5, bool useExtendedInfo, int numKeys);
        private void BridgedSetMetaData(string schemaMd5, bool useExtendedInfo, int numKeys) {
            try
            {
                SetCategoryMetaData(_cppCategory, schemaMd5, useExtendedInfo, numKeys);
            }
            catch (System.DllNotFoundException e)
            {
                // NO-OP
            }
        }

        [DllImport("JalneLio")]
        private static extern IntPtr GetSchemaMd5(IntPtr cat);
        private string BridgedGetSchemaMd5() {
            string str = string.Empty;
            try
            {
                IntPtr strPtr = GetSchemaMd5(_cppCategory);
                // A zero pointer leaves the result as the empty string instead of the null that
                // PtrToStringAnsi would give.
                if (strPtr != IntPtr.Zero) {
                    str = Marshal.PtrToStringAnsi(strPtr);
                     // Freed only after the ANSI text has been copied into a managed string;
                     // freeing first would leave the copy reading released memory.
                     FreeString(strPtr);
                }
            }
            catch (System.DllNotFoundException e)
            {
                // NO-OP
            }
            return str;
        }

        /// <summary>
        /// Releases a string buffer that the native library returned, used here after GetSchemaMd5.
        /// </summary>
        [DllImport("JalneLio")]
        private static extern void FreeString(IntPtr stringToFree);
        
        [DllImport("JalneLio")]
        private static extern void SendInfo(IntPtr cat, IntPtr logMessage);
        private void BridgedSendInfo(IntPtr logMessage) {
            try
            {
                SendInfo(_cppCategory, logMessage);
            }
            catch (System.DllNotFoundException e)
            {
                // NO-OP
            }
        }
    }
}
