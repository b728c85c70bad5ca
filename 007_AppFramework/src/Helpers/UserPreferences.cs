using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;

namespace AppFramework.Helpers
{
    /// <summary>
    /// The main window's size, place and state, kept between runs in a small text file
    /// (name=value a line) in the user's local application data folder.
    /// </summary>
    public class UserPreferences
    {
        private readonly double _minHeight;
        private readonly double _minWidth;
        // Kept as a number so the file holds plain values.
        private int _windowState;

        public UserPreferences(double minHeight, double minWidth)
        {
            _minHeight = minHeight;
            _minWidth = minWidth;

            WindowHeight = minHeight;
            WindowWidth = minWidth;
            WindowTop = 0;
            WindowLeft = 0;

            Load();
        }

        public static string FilePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                    "AppFramework", "UserPreferences.txt");
            }
        }

        public double WindowHeight { get; set; }

        public double WindowWidth { get; set; }

        public double WindowTop { get; set; }

        public double WindowLeft { get; set; }

        public WindowState WindowState
        {
            get { return (WindowState)_windowState; }
            set { _windowState = (int)value; }
        }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, new[]
            {
                "WindowHeight=" + WindowHeight.ToString(CultureInfo.InvariantCulture),
                "WindowWidth=" + WindowWidth.ToString(CultureInfo.InvariantCulture),
                "WindowTop=" + WindowTop.ToString(CultureInfo.InvariantCulture),
                "WindowLeft=" + WindowLeft.ToString(CultureInfo.InvariantCulture),
                "WindowState=" + _windowState.ToString(CultureInfo.InvariantCulture),
            });
        }

        /// <summary>
        /// Reads the saved values; a missing file or value keeps the default. A window is never made
        /// smaller than its minimum size.
        /// </summary>
        private void Load()
        {
            if (File.Exists(FilePath))
            {
                Dictionary<string, double> values = new Dictionary<string, double>();
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] parts = line.Split('=');
                    double value;
                    if (parts.Length == 2 && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    {
                        values[parts[0]] = value;
                    }
                }

                double read;
                if (values.TryGetValue("WindowHeight", out read)) WindowHeight = read;
                if (values.TryGetValue("WindowWidth", out read)) WindowWidth = read;
                if (values.TryGetValue("WindowTop", out read)) WindowTop = read;
                if (values.TryGetValue("WindowLeft", out read)) WindowLeft = read;
                if (values.TryGetValue("WindowState", out read)) _windowState = (int)read;
            }

            WindowHeight = Math.Max(WindowHeight, _minHeight);
            WindowWidth = Math.Max(WindowWidth, _minWidth);
        }
    }
}
