/*
 * Sets up the Windows Forms application, carries stored settings forward, applies a culture from
 * the "-l" option or the saved setting, then runs MainForm. A single leftover argument is handed
 * to MainForm. Settings are saved once the form closes.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Collections.Generic;

using ToothDesigner.Properties;
using System.Net;

namespace ToothDesigner {
	static class Program {
		[STAThread]
		public static void Main(string[] args) {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

			// Upgrade pulls earlier stored values forward; clearing the flag and saving keeps it
			// from running again.
			if (Settings.Default.UpgradeRequired) {
				Settings.Default.Upgrade();
				Settings.Default.UpgradeRequired = false;
				Settings.Default.Save();
			}

			List<string> lArgs = new List<string>(args);

			// Language
			string? lLang = null;
			// For "-l de file", both "-l" and "de" are removed, leaving "file". A trailing "-l"
			// leaves lLang null, so the saved language is skipped too.
			int lIndex = lArgs.IndexOf("-l");
			if (lIndex >= 0) {
				lArgs.RemoveAt(lIndex); // remove cmd
				if (lIndex < lArgs.Count) {
					lLang = lArgs[lIndex];
					lArgs.RemoveAt(lIndex); // remove language code
				}
			} else {
				lLang = Settings.Default.Language;
			}

			if (!string.IsNullOrEmpty(lLang)) {
				try {
					// A code without a region ("de") becomes its specific culture, since Mono's page
					// setup reads the region.
					CultureInfo lCulture = CultureInfo.CreateSpecificCulture(lLang);
					CultureInfo.DefaultThreadCurrentCulture = lCulture;
					CultureInfo.DefaultThreadCurrentUICulture = lCulture;
				}catch(CultureNotFoundException) {
					// nobody cares
				}
			}

			// Only exactly one remaining argument is passed to MainForm.
			using (MainForm lForm = lArgs.Count == 1 ? new MainForm(lArgs[0]) : new MainForm()) {
				Application.Run(lForm);
			}

			// Persists setting changes made during the session.
			Settings.Default.Save();
		}
	}
}
