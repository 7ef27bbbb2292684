using System.ComponentModel;
using System.Configuration;

namespace ToothDesigner.Properties {
    internal sealed partial class Settings {
        public Settings() {
            SettingsSaving += OnSettingsSaving;
        }

        /// <summary>
        /// Mono writes a setting left unread in this session as an empty value, which reads back as
        /// Color.Empty; such a setting gets its default text written instead.
        /// </summary>
        private void OnSettingsSaving(object sender, CancelEventArgs e) {
            foreach (SettingsPropertyValue value in PropertyValues) {
                if (value.Property.DefaultValue is string text && text.Length > 0 && string.IsNullOrEmpty(value.SerializedValue as string)) {
                    value.SerializedValue = text;
                }
            }
        }
    }
}
