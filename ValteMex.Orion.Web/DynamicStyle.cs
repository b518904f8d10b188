using System;
using System.IO;
using System.Web;
using System.Text.RegularExpressions;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// A rough strategy object for dynamic style or theme files.
	/// </summary>
	public class DynamicStyle
	{
        private string _filePath;
		private string _defaultBackgroundColor;
		private string _altBackgroundColor;
		private string _grooveColor;

	    /// <summary>
	    /// Default constructor.
	    /// </summary>
	    private DynamicStyle() {}

        /// <summary>
        /// Create a new DynamicStyle reference based on the location of a physical file.
        /// </summary>
        /// <param name="filePath"></param>
	    public DynamicStyle(string filePath)
	    {
            FilePath = filePath;
	    }

        /// <summary>
        /// Reads the skin variable definitions from the stylesheet.
        /// </summary>
		private void LoadProps() 
		{
			using (StreamReader reader = new StreamReader(FilePath))
			{
				//Now go through the lines in the CSS and find the skin variable definitions
				string line;
				Regex matchVarDefinition = new Regex(@"^/\* \s* \w* \s* = \s* \S* \s* \*/$",
                                        RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);

				while ((line = reader.ReadLine()) != null)
				{
					line = line.Trim();
					if (matchVarDefinition.IsMatch(line))
					{
						//The line is in the form of /* VAR = VALUE */, so parse that
						line = line.Substring(2, line.Length - 4).Trim();
                        int sepIndex = line.IndexOf('=');
                        string varName = line.Substring(0, sepIndex).Trim();
                        string varValue = line.Substring(sepIndex + 1).Trim();

						// Names are matched case-insensitively; unknown names are ignored and a
						// later definition overrides an earlier one.
						if (varName.Equals("DefaultBackgroundColor", StringComparison.InvariantCultureIgnoreCase))
						{
							_defaultBackgroundColor = varValue;
						}
						else if (varName.Equals("AlternateBackgroundColor", StringComparison.InvariantCultureIgnoreCase))
						{
							_altBackgroundColor = varValue;
						}
						else if (varName.Equals("GrooveColor", StringComparison.InvariantCultureIgnoreCase))
						{
                            _grooveColor = varValue;
						}
					}
				}
			}
		}

        /// <summary>
        /// The Physical path and file name of the stylesheet.
        /// </summary>
        public string FilePath
        {
            get { return _filePath; }
            set
            {
                // The file is re-read only when the path changes, compared case-insensitively; a
                // null value throws.
                if (!value.Equals(FilePath, StringComparison.InvariantCultureIgnoreCase))
                {
                    _filePath = value;
                    LoadProps();
                }
            }
        }

		/// <summary>
		/// Default background color to use for controls
		/// </summary>
		public string DefaultBackgroundColor
		{
			get { return _defaultBackgroundColor; }
		}

		/// <summary>
		/// Alternate background color to use to provide contrast between different controls.
		/// </summary>
		public string AlternateBackgroundColor
		{
			get { return _altBackgroundColor; }
		}

		/// <summary>
		/// Normal "groove" color to use on certain controls.
		/// </summary>
		public string GrooveColor
		{
			get { return _grooveColor; }
		}
	}
}
