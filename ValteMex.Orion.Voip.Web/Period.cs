/*
 * Holds a period's display name, a comma-separated list of upper-case aliases and a sample-size
 * code. A new instance describes "Today" with a "30M" sample.
 */
using System;
using System.Web;


namespace ValteMex.Orion.Voip.Web
{
    public class Period
    {
        public Period()
        {
            name = "Today";
            aliases = "TODAY";
            sampleSize = "30M";
        }
        private String name;
        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        private String aliases;
        public String Aliases
        {
            get { return aliases; }
            set { aliases = value; }
        }
        private String sampleSize;
        public String SampleSize
        {
            get { return sampleSize; }
            set { sampleSize = value; }
        }
        public bool IsAlias(String name)
        {
            // The argument is upper-cased, but Name and the aliases are compared exactly as
            // stored, so only upper-case entries can match. A null argument throws.
            name = name.ToUpper();
            if (name.Equals(this.Name)) return true;
            String[] arr = aliases.Split(',');
            foreach (String alias in arr) {
                if (alias == name)
                    return true;
            }
            return false;
        }
    }


}
