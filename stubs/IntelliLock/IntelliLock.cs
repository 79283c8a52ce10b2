// Stand-in for the IntelliLock licence runtime that LicenseCheck/LicenseChecker.cs calls.
// It always refuses: the runtime check answers false, no licence is granted, and the hidden
// strings are neither decoded nor replaced. No key, date or setting lets anything pass.
using System;
using System.ComponentModel;
using System.Windows;
using System.Xml;

namespace IntelliLock.Licensing
{
    /// <summary>State of a licence as the runtime reports it.</summary>
    public enum LicenseStatus
    {
        NotChecked,
        Licensed,
        EvaluationMode,
        EvaluationExpired,
        InvalidSignature,
        LicenseFileNotFound
    }
}

namespace Licensing
{
    /// <summary>Licence provider named by the gate's LicenseProvider attribute; it grants no licence.</summary>
    public class RuntimeLicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
                throw new LicenseException(type, instance);
            return null;
        }
    }
}

namespace AssemblyLocator
{
    /// <summary>Runtime checks and hidden-string lookups of the licence runtime.</summary>
    public static class RuntimeHelper
    {
        /// <summary>The runtime's integrity check; the stand-in always refuses.</summary>
        public static bool eZUjHmxbA(int check)
        {
            return false;
        }

        /// <summary>Hidden-string lookup; the stand-in decodes nothing and gives no text.</summary>
        public static string euquFjdsT(int offset)
        {
            return string.Empty;
        }

        public static void EnsureInitialized()
        {
        }
    }
}

namespace Startup
{
    public static class StartupHelper
    {
        public static void lLHifFIsCLsZtjvFfN0i()
        {
        }
    }
}

namespace LicensingRoot
{
    /// <summary>The licence the runtime holds; the stand-in holds none, so it reads as expired.</summary>
    public class License
    {
        public bool Executions_Enabled { get { return false; } }
        public int Executions { get { return 0; } }
        public int Executions_Current { get { return 0; } }
        public bool ExpirationDate_Enabled { get { return false; } }
        public DateTime ExpirationDate { get { return DateTime.MinValue; } }
        public bool ExpirationDays_Enabled { get { return false; } }
        public int ExpirationDays { get { return 0; } }
        public int ExpirationDays_Current { get { return 0; } }
        public IntelliLock.Licensing.LicenseStatus LicenseStatus { get { return IntelliLock.Licensing.LicenseStatus.EvaluationExpired; } }
    }

    public static class LicenseContext
    {
        private static readonly License currentLicense = new License();

        public static License CurrentLicense
        {
            get { return currentLicense; }
        }

        /// <summary>Loads a licence file; the stand-in accepts none.</summary>
        public static void esDO6UYwb(string path)
        {
        }
    }
}

/// <summary>Default values the licence runtime hands back from its helpers.</summary>
public static class TypeCache
{
    public static MessageBoxResult fieldimpl2 = MessageBoxResult.None;
    public static RuntimeTypeHandle fieldimpl4 = default(RuntimeTypeHandle);
    public static XmlNodeType fieldimpl7 = XmlNodeType.None;
    public static IntelliLock.Licensing.LicenseStatus fieldimpl34 = IntelliLock.Licensing.LicenseStatus.EvaluationExpired;
}
