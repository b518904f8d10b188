/*
 * Wraps an OBJECT_STATUS value in a small serializable struct for web display, with implicit
 * conversions to and from both the enum and int. Summarize folds many statuses into one.
 * ToString() gives a display name, and the IFormattable overload maps format names to that display
 * name, to the raw enum name, or to a status icon path built by the private ImagePath and
 * SmallImagePath properties.
 */
using System;
using System.Collections.Generic;

namespace ValteMex.Orion.Web.DisplayTypes
{
    [Serializable]
    public struct Status : IFormattable
    {
        private OBJECT_STATUS _value;
        public OBJECT_STATUS Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public Status(OBJECT_STATUS value)
        {
            this._value = value;
        }

        public static implicit operator int(Status s)
        {
            // Gives the enum's underlying number through Convert.ToInt32.
            return Convert.ToInt32(s.Value);
        }

        public static implicit operator Status(int val)
        {
            // The cast does no range check: any int, defined or not, becomes a Status, which
            // ToString later shows as "Unknown" and the image paths show with Unknown.gif.
            return new Status() { Value = (OBJECT_STATUS)val };
        }

        public static implicit operator OBJECT_STATUS(Status s)
        {
            return s.Value;
        }

        public static implicit operator Status(OBJECT_STATUS s)
        {
            return new Status(s);
        }

        /// <summary>
        /// Summarize the specified status enumeration into a single status.
        /// </summary>
        /// <param name="statuses"></param>
        /// <returns></returns>
        /// <remarks>
        /// The summarization algorithm is as follows:
        /// o if any of the objects are warning, or some are down and some are up, then the complex object is warning
        /// o otherwise if any items are down then down, if some are up then up, if none are up then unknown
        /// </remarks>
        public static Status Summarize(IEnumerable<Status> statuses)
        {
            // Holds one counter per enum value from 0 through (int)Unmanaged; a Status whose value
            // lies outside that range, as the int conversion allows, makes the increment below
            // throw IndexOutOfRangeException.
            int[] counts = new int[((int)OBJECT_STATUS.Unmanaged) + 1];

            // Example: {Up, Down, Unknown} counts one Up and one Down, so the mixed rule returns
            // Warning; {Down, Unknown} returns Down; {Up, Shutdown} returns Up. Counts for
            // statuses other than Warning, Down and Up never change the result.
            foreach (Status s in statuses)
            {
                counts[(int)s.Value]++;
            }

            // warning if any object is warning, or some objects are down and some are up
            if ((counts[(int)OBJECT_STATUS.Warning] > 0) ||
                ((counts[(int)OBJECT_STATUS.Down] > 0) && (counts[(int)OBJECT_STATUS.Up] > 0)))
                return new Status(OBJECT_STATUS.Warning);

            // if any objects are down, then whole object is down
            if (counts[(int)OBJECT_STATUS.Down] > 0)
                return new Status(OBJECT_STATUS.Down);

            // if some objects are up, whole object is up
            if (counts[(int)OBJECT_STATUS.Up] > 0)
                return new Status(OBJECT_STATUS.Up);

            // Reached only when no Warning, Down or Up was counted: an empty sequence, or one
            // holding only statuses such as Shutdown or Unmanaged, gives Unknown.
            return new Status(OBJECT_STATUS.Unknown);
        }

        #region IFormattable Members

        /// <summary>
        /// Format the status using the specified formatting string
        /// </summary>
        /// <param name="format">formatting string: tag, smallled, smallimgpath, led, imgpath</param>
        /// <param name="formatProvider"></param>
        /// <returns></returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // formatProvider is ignored. A null format, which string.Format passes when "{0}" has
            // no format part, gives the display name. "tag" gives the enum member name, so
            // NotPresent stays "NotPresent" rather than "Not Present". Any other string, including
            // an empty one, throws FormatException.
            switch (format)
            {
                case null:
                    return this.ToString();
                case "tag":
                    return _value.ToString();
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

        /// <summary>
        /// Convert the Status to a display string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Multi-word statuses get spaced names here, and any value outside the listed members
            // falls to the default and reads "Unknown".
            switch (_value)
            {
                #region cases
                case OBJECT_STATUS.Unknown:
                    return "Unknown";
                case OBJECT_STATUS.Up:
                    return "Up";
                case OBJECT_STATUS.Down:
                    return "Down";
                case OBJECT_STATUS.Warning:
                    return "Warning";
                case OBJECT_STATUS.Shutdown:
                    return "Shutdown";
                case OBJECT_STATUS.Testing:
                    return "Testing";
                case OBJECT_STATUS.Dormant:
                    return "Dormant";
                case OBJECT_STATUS.NotPresent:
                    return "Not Present";
                case OBJECT_STATUS.LowerLayerDown:
                    return "Lower Layer Down";
                case OBJECT_STATUS.Unmanaged:
                    return "Unmanaged";
                default: return "Unknown";
                #endregion
            }
        }

        /// <summary>
        /// Builds the full-size icon URL; for example, Down gives
        /// "/Orion/images/StatusIcons/Down.gif". Testing, NotPresent and LowerLayerDown share the
        /// Unknown icon, and a value matching no case keeps the initial Unknown.gif.
        /// </summary>
        string ImagePath
        {
            get
            {
                string leddir = "/Orion/images/StatusIcons/";
                string status = "Unknown.gif";

                switch (Value)
                {
                    case OBJECT_STATUS.Dormant:
                        status = "Dormant.gif";
                        break;
                    case OBJECT_STATUS.Down:
                        status = "Down.gif";
                        break;
                    case OBJECT_STATUS.Testing:
                    case OBJECT_STATUS.NotPresent:
                    case OBJECT_STATUS.LowerLayerDown:
                        status = "Unknown.gif";
                        break;
                    case OBJECT_STATUS.Shutdown:
                        status = "Shutdown.gif";
                        break;
                    case OBJECT_STATUS.Unknown:
                        status = "Unknown.gif";
                        break;
                    case OBJECT_STATUS.Unmanaged:
                        status = "Unmanaged.gif";
                        break;
                    case OBJECT_STATUS.Up:
                        status = "Up.gif";
                        break;
                    case OBJECT_STATUS.Warning:
                        status = "Warning.gif";
                        break;
                }

                return string.Format("{0}{1}", leddir, status);
            }
        }

        /// <summary>
        /// Uses the same mapping as ImagePath, but the "Small-" prefix sits in the directory
        /// string, so Up gives "/Orion/images/StatusIcons/Small-Up.gif"; a status added to one
        /// switch must also be added to the other.
        /// </summary>
        string SmallImagePath
        {
            get
            {
                string leddir = "/Orion/images/StatusIcons/Small-";
                string status = "Unknown.gif";

                switch (Value)
                {
                    case OBJECT_STATUS.Dormant:
                        status = "Dormant.gif";
                        break;
                    case OBJECT_STATUS.Down:
                        status = "Down.gif";
                        break;
                    case OBJECT_STATUS.Testing:
                    case OBJECT_STATUS.NotPresent:
                    case OBJECT_STATUS.LowerLayerDown:
                        status = "Unknown.gif";
                        break;
                    case OBJECT_STATUS.Shutdown:
                        status = "Shutdown.gif";
                        break;
                    case OBJECT_STATUS.Unknown:
                        status = "Unknown.gif";
                        break;
                    case OBJECT_STATUS.Unmanaged:
                        status = "Unmanaged.gif";
                        break;
                    case OBJECT_STATUS.Up:
                        status = "Up.gif";
                        break;
                    case OBJECT_STATUS.Warning:
                        status = "Warning.gif";
                        break;
                }

                return string.Format("{0}{1}", leddir, status);
            }
        }
        #endregion
    }
}
