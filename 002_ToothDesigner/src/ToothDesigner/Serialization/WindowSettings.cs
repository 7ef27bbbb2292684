/*
 * Saves a form's location, size and window state as JSON in the setting named after the form's
 * Name, and restores them later. Each record carries an MD5 fingerprint of the monitor layout.
 * Load applies the saved geometry only when the current layout produces identical hash bytes, so a
 * changed set of screens leaves the form where it is. Md5Sum builds that fingerprint by chaining:
 * each Add hashes the previous sum followed by the new bytes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using ToothDesigner.Properties;

namespace ToothDesigner.Serialization
{
    class WindowSettings
    {
        #region Private fields

        private readonly Form _form;

        #endregion Private fields

        #region Constructors

        public WindowSettings(Form form)
        {
            _form = form;
        }

        #endregion Constructors

        #region Public methods

        public void Load()
        {
            WindowInfo windowInfo;
            try
            {
                // Malformed JSON makes Load return silently and leaves the form's current
                // placement untouched.
                windowInfo = JsonConvert.DeserializeObject<WindowInfo>((string)Settings.Default[_form.Name]);
            }
            catch (JsonException)
            {
                return;
            }
            // JSON that deserializes to nothing, such as "null", also leaves the form as is.
            if (windowInfo == null) return;

            var screenConfig = GetScreenConfig();
            var savedConfig = windowInfo.ScreenHash;
            // savedConfig is a byte[], so the Equals(byte[]) overload runs. A missing hash
            // compares as unequal and stops the restore.
            if (!screenConfig.Equals(savedConfig)) return;

            _form.Location = windowInfo.Location;
            _form.Size = windowInfo.Size;

            // A saved minimized state is not reapplied, so the window never opens minimized.
            if (windowInfo.State != FormWindowState.Minimized)
                _form.WindowState = windowInfo.State;
        }

        public void Save()
        {
            // serialize data
            var data = new WindowInfo
            {
                ScreenHash = GetScreenConfig().Sum,
                State = _form.WindowState
            };
            
            // When maximized or minimized, Size and Location describe that state, so RestoreBounds
            // is saved instead to keep the normal-window geometry.
            if (_form.WindowState == FormWindowState.Normal)
            {
                data.Size = _form.Size;
                data.Location = _form.Location;
            }
            else
            {
                data.Size = _form.RestoreBounds.Size;
                data.Location = _form.RestoreBounds.Location;
            }

            var json = JsonConvert.SerializeObject(data);
            //store data by form name
            Settings.Default[_form.Name] = json;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Adds the screen count first, then each screen's Bounds text in AllScreens order. With
        /// two monitors that is three chained Adds, and reordering or resizing either monitor
        /// changes the result.
        /// </summary>
        private static Md5Sum GetScreenConfig()
        {
            Md5Sum config = new Md5Sum();

            config.Add(Screen.AllScreens.Length);
            foreach (var item in Screen.AllScreens)
            {
                config.Add(item.Bounds.ToString());
            }

            return config;
        }

        #endregion Private methods

        #region Helper classes

        [JsonObject]
        private class WindowInfo
        {
            public Point Location { get; set; }
            public byte[] ScreenHash { get; set; }
            public Size Size { get; set; }
            // ReSharper disable once UnusedAutoPropertyAccessor.Local
            public FormWindowState State { get; set; }
        }

        internal class Md5Sum : IEquatable<Md5Sum>, IEquatable<byte[]>
        {
            private static readonly MD5CryptoServiceProvider Engine = new MD5CryptoServiceProvider();

            /// <summary>
            /// Starts as the MD5 of the four bytes of integer 0, so a fresh Md5Sum already holds a
            /// 16-byte value.
            /// </summary>
            public byte[] Sum { get; private set; } = Engine.ComputeHash(BitConverter.GetBytes(0));

            #region IEquatable interface

            public bool Equals(byte[] other)
            {
                if (other == null)
                    return false;
                return Sum.SequenceEqual(other);
            }

            public bool Equals(Md5Sum other)
            {
                if (other == null)
                    return false;
                if (ReferenceEquals(this, other))
                    return true;
                return Sum.SequenceEqual(other.Sum);
            }

            public void Add(int data)
            {
                // Uses BitConverter's byte order for the platform.
                Add(BitConverter.GetBytes(data));
            }

            public void Add(string data)
            {
                Add(Encoding.UTF8.GetBytes(data));
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte item in Sum)
                {
                    // Each byte becomes two lowercase hex digits, so a 16-byte sum gives 32
                    // characters.
                    sb.Append(item.ToString("x2"));
                }
                return sb.ToString();
            }

            #endregion IEquatable interface

            #region Private methods
            /// <summary>
            /// Builds the old 16-byte sum followed by data, hashes it, and replaces Sum. Adding "a"
            /// then "b" therefore differs from adding "b" then "a".
            /// </summary>
            private void Add(byte[] data)
            {
                byte[] newData = new byte[Sum.Length + data.Length];
                int i = 0;
                for (; i < Sum.Length; i++)
                {
                    newData[i] = Sum[i];
                }
                for (; i < newData.Length; i++)
                {
                    newData[i] = data[i - Sum.Length];
                }
                Sum = Engine.ComputeHash(newData);
            }

            #endregion Private methods
        }

        #endregion Helper classes
    }
}
