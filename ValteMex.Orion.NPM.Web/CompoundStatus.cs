/*
 * Pairs an object's own status with a summary of its children's statuses and renders the pair as
 * text: either a "Parent-Child" string or the path to a status icon image. A string such as
 * "Up-Down" converts implicitly into the struct. The conversion splits the string on the dash and
 * parses each side as an OBJECT_STATUS name. ToString with a format string chooses between the
 * plain text and one of two icon paths. Both paths come from the same status-to-filename mapping
 * and differ only in their base path prefix.
 */
using System;
using ValteMex.Orion.Web.DisplayTypes;

namespace ValteMex.Orion.NPM.Web
{
    [Serializable]
    public struct CompoundStatus : IFormattable
    {
        /// <summary>
        /// The object's own status; when it is Down, both icon paths ignore ChildStatus.
        /// </summary>
        public Status ParentStatus;
        /// <summary>
        /// Summary of the children's statuses; both fields are public and mutable, so callers can
        /// set them after default construction.
        /// </summary>
        public Status ChildStatus;

        public CompoundStatus(OBJECT_STATUS parent, OBJECT_STATUS child)
        {
            ParentStatus = new Status(parent);
            ChildStatus = new Status(child);
        }

        /// <summary>
        /// A null string throws NullReferenceException from Split. Any input without exactly one
        /// dash, such as "Up" or "Up-Down-Warning", throws InvalidCastException.
        /// </summary>
        public static implicit operator CompoundStatus(string s)
        {
            string[] parsedBins = s.Split('-');
            if (parsedBins.Length != 2)
            {
                throw new InvalidCastException("Invalid format for CompoundStatus.");
            }
            // Spaces are stripped so that "Up - Down" parses the same as "Up-Down".
            parsedBins[0] = parsedBins[0].Replace(" ", string.Empty);
            parsedBins[1] = parsedBins[1].Replace(" ", string.Empty);
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not an OBJECT_STATUS member; a numeric string is also accepted.
            OBJECT_STATUS parent = (OBJECT_STATUS)Enum.Parse(typeof(OBJECT_STATUS), parsedBins[0]);
            OBJECT_STATUS child = (OBJECT_STATUS)Enum.Parse(typeof(OBJECT_STATUS), parsedBins[1]);
            return new CompoundStatus(parent, child);
        }

        public override string ToString()
        {
            // Joins parent and child with a dash, the same layout the implicit conversion splits.
            return string.Format("{0}-{1}", ParentStatus, ChildStatus);
        }

        /// <summary>
        /// formatProvider has no effect on the result. format is matched case-sensitively, so "LED"
        /// or an empty string throws FormatException.
        /// </summary>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            switch (format)
            {
                case null:
                    return this.ToString();
                // "smallled" and "smallimgpath" are aliases for the same small icon path, just as
                // "led" and "imgpath" are for the full-size one.
                case "smallled":
                case "smallimgpath":
                    return SmallImagePath;
                case "led":
                case "imgpath":
                    return ImagePath;
                default:
                    throw new FormatException(string.Format("Invalid format string: '{0}'.", format));
            }
        }

        private string ImagePath
        {
            get
            {
                string basePath = "/Orion/images/StatusIcons/";
                string childStatus = "-Unknown";
                string parentStatus = "Unknown";
                // A child status of Up adds no suffix, so parent Up with child Up yields "Up.gif".
                // Unmanaged, Unknown, Shutdown and any other value all map to "-Unknown".
                switch (this.ChildStatus.Value)
                {
                    case OBJECT_STATUS.Up:
                        childStatus = String.Empty;
                        break;
                    case OBJECT_STATUS.Down:
                        childStatus = "-Down";
                        break;
                    case OBJECT_STATUS.Warning:
                        childStatus = "-Warning";
                        break;
                    case OBJECT_STATUS.Unmanaged:
                    case OBJECT_STATUS.Unknown:
                    case OBJECT_STATUS.Shutdown:
                    default:
                        childStatus = "-Unknown";
                        break;
                }

                switch (this.ParentStatus.Value)
                {
                    case OBJECT_STATUS.Up:
                        parentStatus = "Up";
                        break;
                    // A Down parent overwrites whatever child suffix was chosen above, so any Down
                    // parent yields "Down-Unknown.gif".
                    case OBJECT_STATUS.Down:
                        parentStatus = "Down";
                        childStatus = "-Unknown";
                        break;
                    case OBJECT_STATUS.Warning:
                        parentStatus = "Warning";
                        break;
                    case OBJECT_STATUS.Unmanaged:
                    case OBJECT_STATUS.Unknown:
                    case OBJECT_STATUS.Shutdown:
                    default:
                        parentStatus = "Unknown";
                        break;
                }

                // Example: parent Warning with child Down gives
                // "/Orion/images/StatusIcons/Warning-Down.gif".
                return string.Format("{0}{1}{2}.gif", basePath, parentStatus, childStatus);
            }
        }

        /// <summary>
        /// Uses the same mapping as ImagePath; only the "Small-" prefix on the base path differs.
        /// </summary>
        private string SmallImagePath
        {
            get
            {
                string basePath = "/Orion/images/StatusIcons/Small-";
                string childStatus = "-Unknown";
                string parentStatus = "Unknown";
                switch (this.ChildStatus.Value)
                {
                    case OBJECT_STATUS.Up:
                        childStatus = String.Empty;
                        break;
                    case OBJECT_STATUS.Down:
                        childStatus = "-Down";
                        break;
                    case OBJECT_STATUS.Warning:
                        childStatus = "-Warning";
                        break;
                    case OBJECT_STATUS.Unmanaged:
                    case OBJECT_STATUS.Unknown:
                    case OBJECT_STATUS.Shutdown:
                    default:
                        childStatus = "-Unknown";
                        break;
                }

                switch (this.ParentStatus.Value)
                {
                    case OBJECT_STATUS.Up:
                        parentStatus = "Up";
                        break;
                    case OBJECT_STATUS.Down:
                        parentStatus = "Down";
                        childStatus = "-Unknown";
                        break;
                    case OBJECT_STATUS.Warning:
                        parentStatus = "Warning";
                        break;
                    case OBJECT_STATUS.Unmanaged:
                    case OBJECT_STATUS.Unknown:
                    case OBJECT_STATUS.Shutdown:
                    default:
                        parentStatus = "Unknown";
                        break;
                }

                // Example: parent Up with child Warning gives
                // "/Orion/images/StatusIcons/Small-Up-Warning.gif".
                return string.Format("{0}{1}{2}.gif", basePath, parentStatus, childStatus);
            }
        }
    }
}
