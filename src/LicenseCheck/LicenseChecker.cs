/*
 * Decides whether the WPF application may start, and starts it only when every check passes. The
 * static constructor runs before Main. It prepares the runtime helpers and may block forever.
 * Otherwise it registers a type and fills licenseTexts. Main then validates through the license
 * provider declared on the class. If a license file sits beside the executable, that file is
 * loaded. If not, the current license's execution, expiry-date, expiry-days and evaluation limits
 * are checked. A second stage compares stored settings, the license key and connectivity. Every
 * failing check shows a dialog and returns. Only ReleaseValue ever runs the application.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml;
using IntelliLock.Licensing;
using selsanex.NavObjectEditor.Windows;

namespace LicenseCheck
{
	/// <summary>
	/// LicenseManager.Validate in Main finds its provider through this attribute. A provider that
	/// refuses the type makes Validate throw a LicenseException, which ends Main before anything
	/// else runs.
	/// </summary>
	[System.ComponentModel.LicenseProvider(typeof(Licensing.RuntimeLicenseProvider))]
	internal class LicenseChecker
	{
		private static object stateObject1;

		private static object stateObject2;

		private static object stateObject3;

		private static object stateObject4;

		private static object stateObject5;

		/// <summary>
		/// Set to true in Main when any command-line argument equals the string returned for key
		/// 49544. The flag is never reset, so repeated matches change nothing.
		/// </summary>
		private static bool startArgumentFound = false;

		/// <summary>
		/// Readonly, so only the static constructor can assign it. That constructor stores seven
		/// strings here. If its early gate fails, the field stays null.
		/// </summary>
		private static readonly object licenseTexts;

		private static bool licenseValid;

		private static Action licenseCallback;

		/// <summary>
		/// STAThread is required because Main ends up running a WPF application, and WPF needs a
		/// single-threaded apartment.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[STAThread]
		private static void Main(string[] e)
		{
			// When this helper check fails, Main returns without validating or showing anything,
			// so the application does not start.
			if (!AssemblyLocator.RuntimeHelper.eZUjHmxbA(860))
			{
				return;
			}

			// This runs before the arguments are read, so a rejected license stops the program
			// even when the start argument is present.
			System.ComponentModel.LicenseManager.Validate(typeof(LicenseChecker));
			Startup.StartupHelper.lLHifFIsCLsZtjvFfN0i();

			// A null argument array skips the loop. Every argument is compared, not just the
			// first.
			if (e != null)
			{
				foreach (string argument in e)
				{
					if (argument == AssemblyLocator.RuntimeHelper.euquFjdsT(49544))
					{
						startArgumentFound = true;
					}
				}
			}

			// The returned string is joined directly to the directory name, so it must supply any
			// path separator itself.
			string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + AssemblyLocator.RuntimeHelper.euquFjdsT(49562);
			// When the file exists, it is handed to esDO6UYwb and the four license-limit checks in
			// the else branch are skipped entirely. Control then goes straight to the second
			// stage.
			if (File.Exists(path))
			{
				LicensingRoot.LicenseContext.esDO6UYwb(path);
			}
			else
			{
				if (LicensingRoot.LicenseContext.CurrentLicense.Executions_Enabled)
				{
					int allowedExecutions = LicensingRoot.LicenseContext.CurrentLicense.Executions;
					int currentExecutions = LicensingRoot.LicenseContext.CurrentLicense.Executions_Current;
					// Only a count strictly above the limit blocks. For example, allowed 10 and
					// current 10 still passes and reports 0 remaining, while current 11 stops
					// here.
					if (allowedExecutions < currentExecutions)
					{
						MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(49614));
						return;
					}

					// This informational dialog appears on every passing run. It reports the
					// current count, the allowed count and their difference; for example, current
					// 3 of 10 gives 7 remaining.
					MyDialogBox.ShowMessage(string.Concat(new object[7]
					{
						AssemblyLocator.RuntimeHelper.euquFjdsT(49870),
						currentExecutions,
						AssemblyLocator.RuntimeHelper.euquFjdsT(49972),
						allowedExecutions,
						AssemblyLocator.RuntimeHelper.euquFjdsT(50030),
						allowedExecutions - currentExecutions,
						AssemblyLocator.RuntimeHelper.euquFjdsT(50056)
					}));
				}

				if (LicensingRoot.LicenseContext.CurrentLicense.ExpirationDate_Enabled)
				{
					DateTime expirationDate = LicensingRoot.LicenseContext.CurrentLicense.ExpirationDate;
					// The comparison uses the full local timestamp, so the license stops working
					// at the exact expiry moment, not at the end of that day.
					if (DateTime.Now > expirationDate)
					{
						MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(50284));
						return;
					}

					MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(50538) + expirationDate + AssemblyLocator.RuntimeHelper.euquFjdsT(50626));
				}

				if (LicensingRoot.LicenseContext.CurrentLicense.ExpirationDays_Enabled)
				{
					int allowedDays = LicensingRoot.LicenseContext.CurrentLicense.ExpirationDays;
					int currentDays = LicensingRoot.LicenseContext.CurrentLicense.ExpirationDays_Current;
					// As with executions, equality passes. With 30 days allowed, day 30 still runs
					// and day 31 is blocked.
					if (currentDays > allowedDays)
					{
						MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(50858));
						return;
					}

					MyDialogBox.ShowMessage(string.Concat(new object[5]
					{
						AssemblyLocator.RuntimeHelper.euquFjdsT(51114),
						currentDays,
						AssemblyLocator.RuntimeHelper.euquFjdsT(51190),
						allowedDays,
						AssemblyLocator.RuntimeHelper.euquFjdsT(51212)
					}));
				}

				// This status check comes after the three limit checks. A license can pass every
				// enabled limit and still be refused here.
				if (LicensingRoot.LicenseContext.CurrentLicense.LicenseStatus == LicenseStatus.EvaluationExpired)
				{
					MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(51460));
					return;
				}
			}

			// ReleaseValue never reads its argument, so this string has no effect on what starts.
			string startValue = AssemblyLocator.RuntimeHelper.euquFjdsT(51508);
			// IsEvaluationMode as written returns true, so Main always takes the evaluation path
			// below. This shortcut runs the application only if that method returns false.
			if (!IsEvaluationMode())
			{
				ReleaseValue(startValue);
				return;
			}

			// Compares a stored setting with the Windows user domain name, ignoring case under the
			// current culture. On a match, the stored date alone decides the outcome, and the
			// license-key and online checks are skipped.
			if (string.Equals(ReadSetting(AssemblyLocator.RuntimeHelper.euquFjdsT(51526)), Environment.UserDomainName, StringComparison.CurrentCultureIgnoreCase))
			{
				string storedDate = ReadSetting(AssemblyLocator.RuntimeHelper.euquFjdsT(51564));
				if (string.IsNullOrEmpty(storedDate))
				{
					MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(51596));
					return;
				}

				// Convert.ToDateTime throws a FormatException on text it cannot parse. Nothing
				// here catches it, so Main would end with that exception.
				DateTime storedDateValue = Convert.ToDateTime(storedDate);
				// Only the date parts are compared, so a stored date equal to today still passes.
				// A date one day in the past is refused.
				if (storedDateValue.Date < DateTime.Now.Date)
				{
					MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(51792));
					return;
				}

				ReleaseValue(AssemblyLocator.RuntimeHelper.euquFjdsT(51856));
				return;
			}

			// The key must be non-empty before connectivity is tested. An empty key stops Main
			// without calling IsOnline.
			if (string.IsNullOrEmpty(GetLicenseKey()))
			{
				MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(52268));
				return;
			}

			if (!IsOnline())
			{
				MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(51872));
				return;
			}

			// Same pattern as the domain branch: the setting must exist, must parse as a date, and
			// its date must not be earlier than today.
			string validUntil = ReadSetting(AssemblyLocator.RuntimeHelper.euquFjdsT(51976));
			if (string.IsNullOrEmpty(validUntil))
			{
				MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(52008));
				return;
			}

			DateTime validUntilDate = Convert.ToDateTime(validUntil);
			if (validUntilDate.Date < DateTime.Now.Date)
			{
				MyDialogBox.ShowMessage(AssemblyLocator.RuntimeHelper.euquFjdsT(52204));
				return;
			}

			ReleaseValue(startValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ReleaseValue(object e)
		{
			// Run blocks until the application shuts down, so Main returns only after the UI has
			// closed.
			new selsanex.NavObjectEditor.App().Run();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void StoreValue(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsEvaluationMode()
		{
			// Returns true unconditionally, which fixes Main's route through the evaluation
			// checks.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ReadSetting(object e)
		{
			// Always returns an empty string, whatever key is passed. Main's null-or-empty tests
			// on its result therefore depend only on this body.
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsOnline()
		{
			// Returns true unconditionally, so Main never shows its offline message.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetVersionText()
		{
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetLicenseKey()
		{
			// Returns an empty string, which Main treats as a missing key.
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetDefaultText()
		{
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteValue(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void UpdateValue(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetProductName()
		{
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Stream OpenResourceStream(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ResetState()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static byte[] GetBytes(object e)
		{
			return null;
		}

		/// <summary>
		/// Every other member is static, so this instance constructor has nothing to set up.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public LicenseChecker()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static LicenseChecker()
		{
			// Both helper setup calls run before eZUjHmxbA and euquFjdsT are used later in this
			// constructor.
			Startup.StartupHelper.lLHifFIsCLsZtjvFfN0i();
			AssemblyLocator.RuntimeHelper.EnsureInitialized();
			// Returning here leaves licenseTexts null and skips the type registration below.
			if (!AssemblyLocator.RuntimeHelper.eZUjHmxbA(868))
			{
				return;
			}

			// Builds a value by chaining calls from the type handle for 33554594. It resolves the
			// type, takes its assembly, and applies GetAssemblyName, GetModuleOf and GetDomainOf
			// in turn. The result is joined with a fixed literal and compared with another fixed
			// literal.
			if (IsNameMatch(JoinValues(GetDomainOf(GetModuleOf(GetAssemblyName(ResolveType(GetTypeHandle(33554594)).Assembly))), "elL4PWsul"), "R+7Lap8U+g7byvwpnF7upIgc0gjQBkzXrmcUA0nylRY="))
			{
				// On a match, this loop never exits. Type initialization never finishes, so Main
				// never begins and the process hangs.
				while (true)
				{
					ClearCaches();
				}
			}

			// Resolves the same handle again rather than reusing the earlier result.
			RegisterLicenseType(ResolveType(GetTypeHandle(33554594)));
			ResetCounters();
			// The array is filled before it is published, so licenseTexts is never seen
			// half-built.
			string[] e = new string[7];
			e[0] = AssemblyLocator.RuntimeHelper.euquFjdsT(53342);
			e[1] = AssemblyLocator.RuntimeHelper.euquFjdsT(53420);
			e[2] = AssemblyLocator.RuntimeHelper.euquFjdsT(53510);
			e[3] = AssemblyLocator.RuntimeHelper.euquFjdsT(53600);
			e[4] = AssemblyLocator.RuntimeHelper.euquFjdsT(53696);
			e[5] = AssemblyLocator.RuntimeHelper.euquFjdsT(53772);
			e[6] = AssemblyLocator.RuntimeHelper.euquFjdsT(53846);
			licenseTexts = e;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsLicenseValid()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ShouldShowDialog()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateEmptyObject()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCachedObject(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineObjects(object e, object f)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearBuffers()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDefaultValue()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOrCreateValue(object e, object f)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RegisterValue(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetRetryCount(int e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetRetryCount()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateTempHolder()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AreValuesEqual(object e, object f)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetValueCode(object e)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static MessageBoxResult GetDialogResult(object e)
		{
			// Returns the value held in TypeCache.fieldimpl2. ShowConfirmDialog returns the same
			// field, so both report the same result.
			return TypeCache.fieldimpl2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetConfigForLevel(ConfigurationUserLevel e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettingObject(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasSettingValue(object e)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTagValue(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsTagPresent(object e)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FlushLog()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteEntry(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveState(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LoadState(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyState(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateNodeReader()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static LicenseStatus GetLicenseStatus(object e)
		{
			// Returns TypeCache.fieldimpl34 without looking at its argument.
			return TypeCache.fieldimpl34;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLicenseHolder(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemAt(object e, int f)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSameTarget(object e, object f)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetChildAt(object e, int f)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetChildCount(object e)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateLicenseInfo(bool e, bool f, bool i, bool o, bool r, bool s)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateLicenseReader(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsLicenseExpired(object e)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static XmlNodeType ReadNodeKind(object e)
		{
			// ReadNodeKind and PeekNodeKind both return TypeCache.fieldimpl7, so they always
			// agree.
			return TypeCache.fieldimpl7;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static XmlNodeType PeekNodeKind(object e)
		{
			return TypeCache.fieldimpl7;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LookupValue(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNodeEmpty(object e)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNodeValue(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasNodeChildren(object e)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SkipNode(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSameNode(object e, object f)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateSerializer()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSerializedValue(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDeserializedValue(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareValues(object e, object f)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetHashValue(object e)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetPriority(object e)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetWeight(object e)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetOwner(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static MessageBoxResult ShowConfirmDialog(object e, object f, MessageBoxButton i)
		{
			// The button choice passed in has no effect on the returned result.
			return TypeCache.fieldimpl2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateDialogState()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateCacheEntry()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LinkValues(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void UnlinkValues(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AttachHandler(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ApplyChange(object e, object f, object i)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void NotifyChanged(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetRunCount(object e)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetExecutionCount(object e, int value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddToList(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFirstItem(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetLastItem(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetParentItem(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateEmptyList()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateEmptyMap()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object MergeValues(object e, object f)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateEmptySet()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCopyOfValue(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearItems(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReplaceItems(object e, object f)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetLongValue(object e)
		{
			return 0L;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ToInt32Value(long e)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareRange(object e, object f, int i, int o)
		{
			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseHandle(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetCounters()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DetachHandler(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FreeResources(object e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle GetTypeHandle(int token)
		{
			// The token is ignored: every call returns TypeCache.fieldimpl4, so both lookups in
			// the static constructor get the same handle.
			return TypeCache.fieldimpl4;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ResolveType(RuntimeTypeHandle e)
		{
			// The static constructor reads the Assembly property of whatever type this returns.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAssemblyName(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetModuleOf(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDomainOf(object e)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object JoinValues(object e, object f)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNameMatch(object e, object f)
		{
			// The static constructor's endless loop is entered exactly when this returns true.
			return true;
		}

		/// <summary>
		/// Called repeatedly inside the static constructor's endless loop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearCaches()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RegisterLicenseType(Type e)
		{
		}
	}
}
