/* Demo data for the site: two routers whose sites are joined by a call path with one result, a call
   manager, an interface and a volume, and a view for each object type. */
INSERT INTO Nodes (NodeID, Caption, Vendor, MachineType, IP_Address, Status, Community, RWCommunity, AgentPort, SNMPVersion)
VALUES (1, 'hq-router', 'Cisco', 'Cisco 2811', '127.0.0.1', 1, 'public', 'private', '16100', 2),
	(2, 'branch-router', 'Cisco', 'Cisco 1841', '127.0.0.2', 1, 'public', 'private', '16100', 2),
	(3, 'hq-callmanager', 'Cisco', 'Cisco CallManager', '127.0.0.3', 1, 'public', 'private', '16100', 2)
INSERT INTO Interfaces (InterfaceID, NodeID, Caption, FullName, InterfaceName, InterfaceIndex, Status, OperStatus, AdminStatus)
VALUES (1, 1, 'FastEthernet0/0', 'hq-router - FastEthernet0/0', 'Fa0/0', 1, 1, 1, 1)
INSERT INTO Volumes (VolumeID, NodeID, Caption, FullName, VolumeIndex, VolumeType, Status)
VALUES (1, 1, 'flash:', 'hq-router - flash:', 1, 'Flash Memory', 'Up')
INSERT INTO VoipSites (Name, IsHub) VALUES ('Headquarters', 1), ('Branch', 0)
INSERT INTO VoipSimulationNodes (VoipSiteID, NodeID) VALUES (1, 1), (2, 2)
INSERT INTO VoipLinks (SourceVoipSiteID, DestVoipSiteID) VALUES (1, 2)
INSERT INTO VoipTestInstance (SourceNodeID, DestNodeID, IpSlaOperationNum) VALUES (1, 2, 1)
INSERT INTO VoipLinkTestResults (VoipTestInstanceID, HasUdpJitterOperation, HasCallSetupOperation) VALUES (1, 1, 0)
INSERT INTO VoipUdpJitterResultDetails (VoipLinkTestResultsID, RecordTime, MOS, Jitter, Latency, PacketLoss)
VALUES (1, GETDATE(), 4.1, 12, 48, 0.5)
INSERT INTO VoipCCMMonitoring (NodeID, CCMType) VALUES (3, 'CCM')
INSERT INTO VoipCCMStats (NodeID, RecordTime, ActivePhones, InActivePhones, ActiveGateways, InActiveGateways)
VALUES (3, GETDATE(), 42, 3, 2, 0)
INSERT INTO Views (ViewTitle, ViewType, Columns, Column1Width) VALUES ('Node Details', 'NodeDetails', 1, 800),
	('Interface Details', 'InterfaceDetails', 1, 800), ('Volume Details', 'VolumeDetails', 1, 800),
	('Call Manager Details', 'VoipCallManager', 1, 800), ('Call Path Details', 'VoipCallPath', 1, 800),
	('Site Details', 'VoipSite', 1, 800)
INSERT INTO Resources (ViewID, ViewColumn, Position, ResourceFile) VALUES (5, 1, 1, '/Orion/Voip/Resources/CallPath/VoipQosGaugeGraph.ascx')
