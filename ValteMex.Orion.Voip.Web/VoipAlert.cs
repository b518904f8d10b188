/*
 * Reads every active alert whose object type is Voip QoS or Voip Infrastructure, and makes each
 * row into a VoipAlert through the base Alert reader constructor. The query renames columns such
 * as AlertTime, ObjectID and EventMessage so that each row fits that constructor. It also fills
 * MonitoredProperty and CurrentValue with fixed values.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Web;
using ValteMex.Orion.Common;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.NPM.Web;
using System.Collections;

namespace ValteMex.Orion.Voip.Web {
    public class VoipAlert : Alert{
        protected VoipAlert(IDataReader reader)
            : base(reader){
        }

        public static IEnumerable<VoipAlert> GetAllVoIPActiveAlerts() {

            // MonitoredProperty is the same literal on every row, so the order comes down to
            // AlertTime, newest first.
            const string sql = @"
SELECT	 TriggerTimeStamp as AlertTime 
		,AlertStatus.ObjectType as ObjectType 
		,ActiveObject as ObjectID 
		,ObjectName  
		,'Advanced Alerts' as MonitoredProperty 
		,NULL as CurrentValue 
		,AlertName as EventMessage  
FROM AlertStatus  
INNER JOIN AlertDefinitions ON AlertStatus.AlertDefID = AlertDefinitions.AlertDefID 
WHERE AlertStatus.ObjectType='Voip QoS' or AlertStatus.ObjectType='Voip Infrastructure'
Order By MonitoredProperty, AlertTime Desc  
";
            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql)) {
                List<VoipAlert> voipActiveAlertList = new List<VoipAlert>();

                using (IDataReader reader = SqlHelper.ExecuteReader(cmd)) {
                    while (reader.Read()) {
                        voipActiveAlertList.Add(new VoipAlert(reader));
                    }
                }
                // The reader is already disposed here, and the list holds every row it read.
                return voipActiveAlertList;
            }
        }      
    }
}
