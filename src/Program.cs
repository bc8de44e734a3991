/*
 * Decides at startup whether the application may run: a stored key record is checked first, then a
 * license file at ProductInfo.licenseFilePath, and otherwise a trial age is computed from
 * directory creation times and a date fetched from a server. Each outcome is shown in a message
 * box and leads to continuing, an activation window or ApplicationHelper.Shutdown. State is shared
 * through the singleton ActivationViewModel, whose LicenseKey and IsActivated CheckLicense reads
 * after LoadStoredLicense fills them, and through static ProductInfo fields such as installDate
 * and DaysSinceInstall. Numeric settings and message texts are read by offset from
 * EmbeddedDataReader and EmbeddedStringReader.
 */
using SoftActivate.Licensing;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;

namespace App
{
	internal static class LicenseManager
	{
		/// <summary>
		/// Lock shared by LoadStoredLicense and SaveLicense so that, within this process, reading
		/// and writing the key file do not interleave.
		/// </summary>
		private static readonly object SyncRoot;

		/// <summary>
		/// Cached singleton view model; LoadStoredLicense and ActivateLicense write to it, while
		/// CheckLicense and the dialog methods read its LicenseKey, IsActivated and
		/// ActivationResult.
		/// </summary>
		private static ActivationViewModel viewModel;

		private static LicenseTemplate softTemplate;

		/// <summary>
		/// Runs before any member is first used, so SoftTemplate exists before ValidateTimeLicense
		/// needs it; the template takes four numeric settings from the embedded table plus the
		/// product's key and ID.
		/// </summary>
		static LicenseManager()
		{
			LicenseManager.SyncRoot = new object();
			LicenseManager.viewModel = ActivationViewModel.GetInstance();
			LicenseManager.SoftTemplate = new LicenseTemplate(EmbeddedDataReader.ReadInt32(5244), EmbeddedDataReader.ReadInt32(5248), ProductInfo.eccpk, null, EmbeddedDataReader.ReadInt32(5252), EmbeddedDataReader.ReadInt32(5256), ProductInfo.productID.ToString());
		}

		internal static LicenseTemplate SoftTemplate
		{
			get
			{
				return LicenseManager.softTemplate;
			}
			set
			{
				LicenseManager.softTemplate = value;
			}
		}

		/// <summary>
		/// Returns the chosen path, or null when the dialog result differs from the expected result
		/// code read from the embedded table.
		/// </summary>
		internal static string BrowseLicenseFile()
		{
			System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
			openFileDialog.Title = EmbeddedStringReader.ReadString(40308);
			openFileDialog.Filter = EmbeddedStringReader.ReadString(1994);
			string result;
			if ((int)openFileDialog.ShowDialog() != EmbeddedDataReader.ReadInt32(5060))
			{
				result = null;
			}
			else
			{
				result = openFileDialog.FileName;
			}
			return result;
		}

		/// <summary>
		/// Creates the target folder, copies the chosen file to licenseFilePath with an overwrite
		/// flag from the embedded table, then loads, validates and confirms it. Exceptions from the
		/// copy are not caught here. If the file is absent after the copy, license stays null and
		/// null is passed to Validate.
		/// </summary>
		internal static General.Security.License LoadLicense(string path)
		{
			General.Security.License license = null;
			Directory.CreateDirectory(Path.GetDirectoryName(ProductInfo.licenseFilePath));
			File.Copy(path, ProductInfo.licenseFilePath, EmbeddedDataReader.ReadInt32(5064) != 0);
			if (File.Exists(ProductInfo.licenseFilePath))
			{
				license = General.Security.License.Load(ProductInfo.licenseFilePath);
			}
			General.Security.License.Validate(license, ProductInfo.pk, ProductInfo.productName);
			MessageBox.Show(EmbeddedStringReader.ReadString(40373), EmbeddedStringReader.ReadString(40515), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5068), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5072));
			return license;
		}

		/// <summary>
		/// Creates the folder only when missing and returns the same path, so a call can be used
		/// inline.
		/// </summary>
		internal static string EnsureDirectory(string path)
		{
			if (!Directory.Exists(path))
			{
				Directory.CreateDirectory(path);
			}
			return path;
		}

		/// <summary>
		/// Each directory is created in its own try block, so a failure on one does not stop the
		/// others; errors are discarded. LegacyLicenseDir is skipped when null or empty.
		/// </summary>
		internal static void EnsureDataDirectories()
		{
			try
			{
				LicenseManager.EnsureDirectory(ProductInfo.UserPath);
			}
			catch (Exception)
			{
			}
			try
			{
				LicenseManager.EnsureDirectory(ProductInfo.LocalUserPath);
			}
			catch (Exception)
			{
			}
			try
			{
				LicenseManager.EnsureDirectory(ProductInfo.CommonPath);
			}
			catch (Exception)
			{
			}
			try
			{
				LicenseManager.EnsureDirectory(ProductInfo.FfmpegPath);
			}
			catch (Exception)
			{
			}
			try
			{
				if (!string.IsNullOrEmpty(ProductInfo.LegacyLicenseDir))
				{
					LicenseManager.EnsureDirectory(ProductInfo.LegacyLicenseDir);
				}
			}
			catch (Exception)
			{
			}
		}

		internal static void CheckLicense()
		{
			// Must run first: it fills viewModel.LicenseKey and IsActivated, which the next
			// branches test.
			LicenseManager.LoadStoredLicense();
			if (!string.IsNullOrEmpty(LicenseManager.viewModel.LicenseKey))
			{
				// A key record exists but did not validate: the user's answer either matches an
				// embedded result code and shuts down, or opens the activation window.
				if (!LicenseManager.viewModel.IsActivated)
				{
					MessageBoxResult messageBoxResult = MessageBox.Show(EmbeddedStringReader.ReadString(40572), EmbeddedStringReader.ReadString(40954), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5076), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5080));
					if ((int)messageBoxResult == EmbeddedDataReader.ReadInt32(5084))
					{
						ApplicationHelper.Shutdown();
						return;
					}
					LicenseManager.ShowActivationDialog();
				}
				return;
			}
			// No stored key: a license file is loaded and validated by ActivateLicense, and any
			// exception there leads to the same shut-down-or-activate prompt.
			if (File.Exists(ProductInfo.licenseFilePath))
			{
				try
				{
					LicenseManager.ActivateLicense();
				}
				catch (Exception)
				{
					MessageBoxResult messageBoxResult2 = MessageBox.Show(EmbeddedStringReader.ReadString(41007), EmbeddedStringReader.ReadString(41283), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5088), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5092));
					if ((int)messageBoxResult2 == EmbeddedDataReader.ReadInt32(5096))
					{
						ApplicationHelper.Shutdown();
						return;
					}
					LicenseManager.ShowActivationDialog();
					return;
				}
				return;
			}
			try
			{
				try
				{
					// installDate becomes the earliest creation time among the existing data
					// folders and the application base folder. Example: CommonPath created on day
					// 10, UserPath on day 7, base folder on day 12, giving day 7.
					if (Directory.Exists(ProductInfo.CommonPath))
					{
						ProductInfo.installDate = Directory.GetCreationTime(ProductInfo.CommonPath);
					}
					if (Directory.Exists(ProductInfo.LocalUserPath))
					{
						DateTime creationTime = Directory.GetCreationTime(ProductInfo.LocalUserPath);
						if (creationTime < ProductInfo.installDate)
						{
							ProductInfo.installDate = creationTime;
						}
					}
					if (Directory.Exists(ProductInfo.UserPath))
					{
						DateTime creationTime = Directory.GetCreationTime(ProductInfo.UserPath);
						if (creationTime < ProductInfo.installDate)
						{
							ProductInfo.installDate = creationTime;
						}
					}
					DateTime creationTime2 = Directory.GetCreationTime(AppDomain.CurrentDomain.BaseDirectory);
					if (creationTime2 < ProductInfo.installDate)
					{
						ProductInfo.installDate = creationTime2;
					}
				}
				catch
				{
					// Any failure while reading creation times sets installDate to now, so the
					// elapsed span starts at zero.
					ProductInfo.installDate = DateTime.Now;
				}
				// Local time is the reference date whenever the server request below fails.
				ProductInfo.internetDate = DateTime.Now;
				try
				{
					TimeoutWebClient webClient = new TimeoutWebClient();
					webClient.Timeout = ProductInfo.ServerDateTimeOut;
					// The response is split on a separator character from the embedded table, and
					// three fields at embedded indices become year, month and day. A network,
					// index or parse error leaves internetDate at local time.
					string text = webClient.DownloadString(ProductInfo.ServerDateURL);
					string[] array = text.Split(new char[]
					{
						(char)EmbeddedDataReader.ReadInt32(5108)
					});
					ProductInfo.internetDate = new DateTime(Convert.ToInt32(array[EmbeddedDataReader.ReadInt32(5112)]), Convert.ToInt32(array[EmbeddedDataReader.ReadInt32(5116)]), Convert.ToInt32(array[EmbeddedDataReader.ReadInt32(5120)]));
				}
				catch (Exception)
				{
				}
				TimeSpan value = ProductInfo.internetDate - ProductInfo.installDate;
				// TotalDays is truncated toward zero, so a span of 7.9 days counts as 7.
				ProductInfo.DaysSinceInstall = (int)value.TotalDays;
				// The trial is over when the day count exceeds daysFree or falls below a lower
				// bound read from the embedded table.
				if (ProductInfo.DaysSinceInstall > ProductInfo.daysFree || ProductInfo.DaysSinceInstall < EmbeddedDataReader.ReadInt32(5124))
				{
					MessageBoxResult messageBoxResult = MessageBox.Show(EmbeddedStringReader.ReadString(41314), EmbeddedStringReader.ReadString(41576), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5128), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5132));
					if ((int)messageBoxResult == EmbeddedDataReader.ReadInt32(5136))
					{
						ApplicationHelper.Shutdown();
					}
					else
					{
						LicenseManager.ShowActivationDialog();
					}
				}
				else
				{
					// Remaining days are placed between two text pieces; for example, daysFree 30
					// and DaysSinceInstall 12 give 18. Only the answer matching the embedded code
					// opens trial activation; any other answer lets the program continue.
					MessageBoxResult messageBoxResult3 = MessageBox.Show(EmbeddedStringReader.ReadString(41603) + (ProductInfo.daysFree - ProductInfo.DaysSinceInstall) + EmbeddedStringReader.ReadString(41672), EmbeddedStringReader.ReadString(41930), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5140), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5144));
					if ((int)messageBoxResult3 == EmbeddedDataReader.ReadInt32(5148))
					{
						LicenseManager.ShowTrialActivationDialog();
					}
				}
			}
			catch
			{
				// Any unexpected failure on the trial path shows an error with ProductInfo.Version
				// and shuts down.
				MessageBox.Show(EmbeddedStringReader.ReadString(41965) + ProductInfo.Version, EmbeddedStringReader.ReadString(42135), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5152), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5156));
				ApplicationHelper.Shutdown();
			}
		}

		/// <summary>
		/// Shows the activation window modally and compares viewModel.ActivationResult with two
		/// embedded strings. The first loads the license file through ActivateLicense. The second
		/// returns only when the view model holds a key and is activated; otherwise it shows an
		/// error and shuts down. Any other result shuts down. An exception shows a message, and
		/// paths that do not return reach the final shutdown.
		/// </summary>
		private static void ShowActivationDialog()
		{
			try
			{
				ActivationWindow activationWindow = new ActivationWindow();
				activationWindow.ShowDialog();
				if (LicenseManager.viewModel.ActivationResult == EmbeddedStringReader.ReadString(42162))
				{
					LicenseManager.ActivateLicense();
				}
				else
				{
					if (LicenseManager.viewModel.ActivationResult == EmbeddedStringReader.ReadString(413))
					{
						if (LicenseManager.viewModel != null)
						{
							if (!string.IsNullOrEmpty(LicenseManager.viewModel.LicenseKey) && LicenseManager.viewModel.IsActivated)
							{
								return;
							}
						}
						MessageBox.Show(EmbeddedStringReader.ReadString(42169) + ProductInfo.Version, EmbeddedStringReader.ReadString(42319), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5160), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5164));
						ApplicationHelper.Shutdown();
						return;
					}
					ApplicationHelper.Shutdown();
					return;
				}
			}
			catch (Exception)
			{
				MessageBox.Show(EmbeddedStringReader.ReadString(42350) + ProductInfo.Version, EmbeddedStringReader.ReadString(42504), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5168), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5172));
			}
			ApplicationHelper.Shutdown();
		}

		/// <summary>
		/// Trial counterpart of ShowActivationDialog: the same results are handled, but a missing
		/// or failed activation, or an exception, only shows the remaining trial days, and the
		/// method never shuts the program down.
		/// </summary>
		private static void ShowTrialActivationDialog()
		{
			try
			{
				ActivationWindow activationWindow = new ActivationWindow();
				activationWindow.ShowDialog();
				if (LicenseManager.viewModel.ActivationResult == EmbeddedStringReader.ReadString(42162))
				{
					LicenseManager.ActivateLicense();
				}
				else if (LicenseManager.viewModel.ActivationResult == EmbeddedStringReader.ReadString(413))
				{
					if (LicenseManager.viewModel == null || string.IsNullOrEmpty(LicenseManager.viewModel.LicenseKey) || !LicenseManager.viewModel.IsActivated)
					{
						MessageBox.Show(EmbeddedStringReader.ReadString(42545) + (ProductInfo.daysFree - ProductInfo.DaysSinceInstall) + EmbeddedStringReader.ReadString(42683), EmbeddedStringReader.ReadString(42704), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5176), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5180));
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show(EmbeddedStringReader.ReadString(42741) + (ProductInfo.daysFree - ProductInfo.DaysSinceInstall) + EmbeddedStringReader.ReadString(42683), EmbeddedStringReader.ReadString(42504), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5184), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5188));
			}
		}

		/// <summary>
		/// Load and Validate are called without a try block, so their exceptions reach the caller.
		/// The machine-specific terms supply the user name before the view model is marked
		/// activated with a flag from the embedded table.
		/// </summary>
		internal static void ActivateLicense()
		{
			General.Security.License license = null;
			license = General.Security.License.Load(ProductInfo.licenseFilePath);
			General.Security.License.Validate(license, ProductInfo.pk, ProductInfo.productName);
			General.Security.LicenseAuthorization.LicenseTerms machineSpecificLicenseTerms = General.Security.LicenseAuthorization.LicenseTerms.GetMachineSpecificTerms(license, ProductInfo.pk);
			ProductInfo.UserName = machineSpecificLicenseTerms.UserName;
			LicenseManager.viewModel.IsActivated = EmbeddedDataReader.ReadInt32(5192) != 0;
		}

		/// <summary>
		/// Starts from a default flag read from the embedded table and returns it unchanged when
		/// building the client or validating throws. Otherwise the result of IsLicenseValid is
		/// returned, using the template, the record's key, hardware ID and activation key, and a
		/// time validation method from the embedded table.
		/// </summary>
		internal static bool ValidateTimeLicense(YouViewer.LicenseInfo li)
		{
			bool isActivated = EmbeddedDataReader.ReadInt32(5196) != 0;
			try
			{
				LicensingClient licensingClient = new LicensingClient(LicenseManager.SoftTemplate, li.LicenseKey, null, li.HardwareId, li.ActivationKey);
				licensingClient.TimeValidationMethod = (TIME_VALIDATION_METHOD)EmbeddedDataReader.ReadInt32(5200);
				isActivated = licensingClient.IsLicenseValid();
			}
			catch (Exception)
			{
			}
			return isActivated;
		}

		/// <summary>
		/// Deserializes the record at CommonKeyFilePath and copies its fields into the activation
		/// and about view models. IsActivated is set only when ValidateTimeLicense passes. A
		/// missing file returns at once, and a read or deserialization error is swallowed.
		/// </summary>
		internal static void LoadStoredLicense()
		{
			if (!File.Exists(ProductInfo.CommonKeyFilePath))
			{
				return;
			}
			try
			{
				DataContractSerializer serializer = new DataContractSerializer(typeof(YouViewer.LicenseInfo));
				using (Stream stream = File.Open(ProductInfo.CommonKeyFilePath, (FileMode)EmbeddedDataReader.ReadInt32(5204), (FileAccess)EmbeddedDataReader.ReadInt32(5208)))
				{
					lock (LicenseManager.SyncRoot)
					{
						YouViewer.LicenseInfo licenseInfo = (YouViewer.LicenseInfo)serializer.ReadObject(stream);
						if (licenseInfo != null)
						{
							LicenseManager.viewModel.UserName = licenseInfo.UserName;
							AboutViewModel.GetInstance().UserName = licenseInfo.UserName;
							LicenseManager.viewModel.LicenseKey = licenseInfo.LicenseKey;
							LicenseManager.viewModel.HardwareId = licenseInfo.HardwareId;
							LicenseManager.viewModel.ActivationKey = licenseInfo.ActivationKey;
							LicenseManager.viewModel.Email = licenseInfo.Email;
							if (LicenseManager.ValidateTimeLicense(licenseInfo))
							{
								LicenseManager.viewModel.IsActivated = EmbeddedDataReader.ReadInt32(5216) != 0;
							}
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Creates CommonPath, then serializes the record to CommonKeyFilePath using a file mode
		/// from the embedded table; I/O errors are discarded. A null record is never written and
		/// only triggers an error message with the version.
		/// </summary>
		internal static void SaveLicense(YouViewer.LicenseInfo li)
		{
			try
			{
				if (li != null)
				{
					LicenseManager.EnsureDirectory(ProductInfo.CommonPath);
					DataContractSerializer serializer = new DataContractSerializer(typeof(YouViewer.LicenseInfo));
					using (Stream stream = File.Open(ProductInfo.CommonKeyFilePath, (FileMode)EmbeddedDataReader.ReadInt32(5220)))
					{
						lock (LicenseManager.SyncRoot)
						{
							serializer.WriteObject(stream, li);
						}
						stream.Close();
					}
				}
				else
				{
					MessageBox.Show(EmbeddedStringReader.ReadString(42868) + ProductInfo.Version, EmbeddedStringReader.ReadString(42504), (MessageBoxButton)EmbeddedDataReader.ReadInt32(5228), (MessageBoxImage)EmbeddedDataReader.ReadInt32(5232));
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Turns the outcome of File.Delete into a bool: one embedded flag on success and another
		/// when it throws, so callers need no exception handling.
		/// </summary>
		internal static bool TryDeleteLicenseFile(string path)
		{
			try
			{
				File.Delete(path);
				return EmbeddedDataReader.ReadInt32(5236) != 0;
			}
			catch (Exception)
			{
				return EmbeddedDataReader.ReadInt32(5240) != 0;
			}
		}
	}
}
