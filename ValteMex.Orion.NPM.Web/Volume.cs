using System;
using System.Collections.Generic;
using ValteMex.Orion.Common;
using ValteMex.Orion.Web;
using ValteMex.Logging;
using ValteMex.Orion.Web.DisplayTypes;

namespace ValteMex.Orion.NPM.Web
{
    public class Volume : NetObject
    {
        /// <summary>
        /// Display name for this object
        /// </summary>
        public override string Name
        {
            get { return (string)Properties["Caption"]; }
        }

        /// <summary>
        /// ID of this volume
        /// </summary>
        public int VolumeID
        {
            get
            {
                return (int)Properties["VolumeID"];
            }
        }

        /// <summary>
        /// ID of the node on which this volume was discovered
        /// </summary>
        public int NodeID
        {
            get { return (int)Properties["NodeID"]; }
        }

        /// <summary>
        /// Numeric index of this volume on the device
        /// </summary>
        public int VolumeIndex
        {
            get { return (int)Properties["VolumeIndex"]; }
        }

        /// <summary>
        /// Caption of this volume
        /// </summary>
        public string Caption
        {
            get { return (string)Properties["Caption"]; }
        }

        /// <summary>
        /// Volume description as reported by the device
        /// </summary>
        public string Description
        {
            get { return (string)Properties["VolumeDescription"]; }
        }

        /// <summary>
        /// Type of volume: RAM, HDD, CDROM, Swap, etc.
        /// </summary>
        public VOLUME_TYPE VolumeType
        {
            get { return (VOLUME_TYPE)Enum.Parse(typeof(VOLUME_TYPE), (string)Properties["VolumeType"]); }
        }

        /// <summary>
        /// Percent of this volume that is used
        /// </summary>
        public float PercentUsed
        {
            get { return (float)Properties["VolumePercentUsed"]; }
        }

        /// <summary>
        /// Total space used in kilobytes
        /// </summary>
        public Int64 SpaceUsed
        {
            get { return (long)Properties["VolumeSpaceUsed"]; }
        }

        /// <summary>
        /// Total space available in kilobytes
        /// </summary>
        public Int64 SpaceAvailable
        {
            get { return (Int64)Properties["VolumeSpaceAvailable"]; }
        }

        /// <summary>
        /// Total size of this volume in kilobytes
        /// </summary>
        public Int64 TotalSize
        {
            get { return (Int64)Properties["VolumeSize"]; }
        }

        /// <summary>
        /// Current status of the volume
        /// </summary>
        public OBJECT_STATUS Status
        {
            get { return (OBJECT_STATUS)Enum.Parse(typeof(OBJECT_STATUS), (string)Properties["Status"]); }
        }

        /// <summary>
        /// If the volume is currently reachable by the application server
        /// </summary>
        public bool IsResponding
        {
            get
            {
                if (!Properties["VolumeResponding"].Equals("Y"))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The number of allocation failures of this volume during the last hour
        /// </summary>
        public int AllocFailuresThisHour
        {
            get { return (Int32)Properties["VolumeAllocationFailuresThisHour"]; }
        }

        /// <summary>
        /// The number of allocation failures of this volume during the current day
        /// </summary>
        public int AllocFailuresToday
        {
            get { return (Int32)Properties["VolumeAllocationFailuresToday"]; }
        }

        /// <summary>
        /// A short Device-Specific name for the volume
        /// </summary>
        public string FullName
        {
            get
            {
                return (string)Properties["FullName"];
            }
        }

        /// <summary>
        /// If this object matches the limitation.
        /// </summary>
        /// <param name="myLimit">The limitation to test.</param>
        /// <returns>True if the limitation is met.</returns>
        public override bool PassesLimitation(Limitation myLimit)
        {
            if (myLimit == null)
                return true;

            // Many of our limitation categories intersect from one table to another.  Below we store the parent NetObjectID
            // so that we can evaluate the limitation using that as a criteria point instead of our own invalid NetObjectID.

            if (myLimit.Type.TableName.Equals("Volumes", StringComparison.InvariantCultureIgnoreCase))
            {
                foreach (string id in myLimit.GetNetObjectIDs())
                {
                    if (NetObjectID.Equals(id, StringComparison.InvariantCultureIgnoreCase))
                        return true;
                }
                return false;
            }
            else if (myLimit.Type.TableName.Equals("Nodes", StringComparison.InvariantCultureIgnoreCase))
            {
                string parentid = string.Format("N:{0}", NodeID);

                foreach (string id in myLimit.GetNetObjectIDs())
                {
                    if (parentid.Equals(id, StringComparison.InvariantCultureIgnoreCase))
                        return true;
                }
                return false;
            }
            else
                return true;      
        }

        /// <summary>
        /// Returns the node that this volume belongs to
        /// </summary>
        public override NetObject Parent
        {
            get
            {
                return NetObjectFactory.Create(string.Format("N:{0}", NodeID));
            }
        }

        /// <summary>
        /// Create the Volume controller from a row reader
        /// </summary>
        /// <param name="reader">row reader to read Volumes table</param>
        public Volume(System.Data.IDataReader reader)
        {
            InitByReader(reader);
        }

        /// <summary>
        /// Initialize the Volume controller from a given Net Object ID.
        /// Must follow the form V:#### where #### is the volume id in the database
        /// </summary>
        /// <param name="netObjectId">Net Object ID of the form V:####</param>
        public Volume(string netObjectId)
        {
            if (!System.Text.RegularExpressions.Regex.IsMatch(netObjectId, @"^V:\d{1,10}$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                throw new ArgumentException("Net Object ID was not properly formatted.");
            }
            int volumeID = Convert.ToInt32(netObjectId.Substring(netObjectId.IndexOf(':') + 1));

            using (System.Data.SqlClient.SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandText = "SELECT * FROM Volumes WHERE VolumeID=@VolumeID";
                    cmd.Parameters.AddWithValue("@VolumeID", volumeID);
                    using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            InitByReader(reader);
                        }
                        else
                        {
                            throw new IndexOutOfRangeException(string.Format("Volume {0} is not in the Volumes table.", volumeID));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// reads in Volume database information into NetObject
        /// </summary>
        /// <param name="reader">data reader from database query</param>
        protected void InitByReader(System.Data.IDataReader reader)
        {
            GetFields(reader,
      "Caption",
      "VolumeID",
      "NodeID",
      "VolumeIndex",
      "PollInterval",
      "StatCollection",
      "RediscoveryInterval",
      "VolumeDescription",
      "VolumeType",
      "VolumePercentUsed",
      "VolumeSpaceUsed",
      "VolumeSpaceAvailable",
      "VolumeSize",
      "Status",
      "VolumeResponding",
      "VolumeAllocationFailuresThisHour",
      "VolumeAllocationFailuresToday",
      "FullName"
             );
            NetObjectID = string.Format("V:{0}", VolumeID);
        }

        /// <summary>
        /// Returns all Volumes in the database
        /// </summary>
        /// <returns>Collection of Volume objects</returns>
        public static System.Collections.Generic.IEnumerable<NetObject> GetAllObjects()
        {
            List<NetObject> returnValue = new List<NetObject>();

            using (System.Data.SqlClient.SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                {
                    cmd.Connection = conn;
                    cmd.CommandText = "SELECT * FROM Volumes";
                    using (System.Data.SqlClient.SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            returnValue.Add(new Volume(reader));
                        }
                    }
                }
            }
            return Limitation.Filter(returnValue);
        }

        /// <summary>
        /// Returns number of Volumes in the database
        /// </summary>
        public static int Count
        {
            get
            {
                using (System.Data.SqlClient.SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
                {
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = "SELECT COUNT(VolumeID) FROM Volumes";
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
            }
        }
    }
}
