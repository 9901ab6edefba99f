/*
 * Turns native setting values into a managed value record, then wraps that record in a
 * success-or-error result. The three CreateFromNative overloads read a string, bool or int setting
 * at fixed byte offsets. Each maps a stored document type of 0, 1 or 2 to Public, Private or Any
 * and throws ArgumentException for any other number. GacsGetSettingResultCLI pairs such a value
 * with a success flag, or holds an error instead.
 */
using SolneNor.CLI;
using QuaveLio.CLI;
using std;
using System;
using System.Linq;

namespace MeldeTo.CLI
{
    /// <summary>
    /// Has no setters, so a value, once built, keeps its expiry, cache-hit and document-type flags.
    /// </summary>
    public class GacsSettingValueCLI<T>
    {
        private T m_value;
        private bool m_isExpired;
        private bool m_isCacheHit;
        private GacsGetSettingDocumentTypeCLI m_documentType;

        public T Value => m_value;
        public bool IsExpired => m_isExpired;
        public bool IsCacheHit => m_isCacheHit;
        public GacsGetSettingDocumentTypeCLI DocumentType => m_documentType;

        public GacsSettingValueCLI(T value, bool isExpired, bool isCacheHit, GacsGetSettingDocumentTypeCLI documentType)
        {
            m_value = value;
            m_isExpired = isExpired;
            m_isCacheHit = isCacheHit;
            m_documentType = documentType;
        }

        // Static factory methods
        public static unsafe GacsSettingValueCLI<string> CreateFromNative(NativeStringSettingValue* nativeValue)
        {
            // The string setting keeps its document type as an int at byte offset 28. These
            // factories are static members of the generic class, so any type argument reaches
            // them; GacsSettingValueCLI<int>.CreateFromNative given a string pointer still returns
            // a GacsSettingValueCLI<string>.
            var documentType = *(int*)((byte*)nativeValue + 28) switch
            {
                0 => GacsGetSettingDocumentTypeCLI.Public,
                1 => GacsGetSettingDocumentTypeCLI.Private,
                2 => GacsGetSettingDocumentTypeCLI.Any,
                _ => throw new ArgumentException("Unknown native document type")
            };

            // The string is read from the start of the native value, and the expired and cache-hit
            // flags are single bytes at offsets 24 and 25, where any non-zero byte means true.
            return new GacsSettingValueCLI<string>(NativeModule.ToManagedString((std.NativeString*)nativeValue), *((byte*)nativeValue + 24) != 0, *((byte*)nativeValue + 25) != 0, documentType);
        }

        public static unsafe GacsSettingValueCLI<bool> CreateFromNative(NativeBoolSettingValue* nativeValue)
        {
            var documentType = *(int*)((byte*)nativeValue + 4) switch
            {
                0 => GacsGetSettingDocumentTypeCLI.Public,
                1 => GacsGetSettingDocumentTypeCLI.Private,
                2 => GacsGetSettingDocumentTypeCLI.Any,
                _ => throw new ArgumentException("Unknown native document type")
            };
            // In the bool layout, the value byte is at offset 0, the expired flag at 1, the
            // cache-hit flag at 2 and the document-type int at 4.
            return new GacsSettingValueCLI<bool>(*(byte*)nativeValue != 0, *((byte*)nativeValue + 1) != 0, *((byte*)nativeValue + 2) != 0, documentType);
        }

        public static unsafe GacsSettingValueCLI<int> CreateFromNative(NativeIntSettingValue* nativeValue)
        {
            var documentType = *(int*)((byte*)nativeValue + 8) switch
            {
                0 => GacsGetSettingDocumentTypeCLI.Public,
                1 => GacsGetSettingDocumentTypeCLI.Private,
                2 => GacsGetSettingDocumentTypeCLI.Any,
                _ => throw new ArgumentException("Unknown native document type")
            };
            // In the int layout, the value is at offset 0, the flags at offsets 4 and 5 and the
            // document type at 8.
            return new GacsSettingValueCLI<int>(*(int*)nativeValue, *((byte*)nativeValue + 4) != 0, *((byte*)nativeValue + 5) != 0, documentType);
        }
    }

    public class GacsGetSettingResultCLI<T>
    {
        private bool m_isSuccess = false;
        private GacsSettingValueCLI<T> m_settingValue;
        private IGalretiaErrorCLI m_error;

        public bool IsSuccess => m_isSuccess;

        public GacsSettingValueCLI<T> SettingValue => m_settingValue;
        public IGalretiaErrorCLI Error => m_error;

        public static GacsGetSettingResultCLI<T> CreateSuccess(GacsSettingValueCLI<T> settingValue)
        {
            return new GacsGetSettingResultCLI<T>(true, settingValue, null); // m_isSuccess, m_settingValue, m_error
        }

        public static GacsGetSettingResultCLI<T> CreateError(IGalretiaErrorCLI error)
        {
            // Passes null as the value, so SettingValue is null whenever IsSuccess is false.
            return new GacsGetSettingResultCLI<T>(false, null, error);
        }

        private GacsGetSettingResultCLI(bool isSuccess, GacsSettingValueCLI<T> settingValue, IGalretiaErrorCLI error)
        {
            m_isSuccess = isSuccess;
            m_settingValue = settingValue;
            m_error = error;
        }
    }
}
