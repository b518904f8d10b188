/* The platform's own tables that the VoIP module reads and writes, with the column types its code
   casts to (int, smallint, tinyint, bigint, bit, real, float, datetime, strings). Run before
   VoIPDatabaseScheme.dbConfig. Column order matters where the code joins tables with SELECT *:
   the first column of a name wins, so Nodes has no RecordTime or phone/gateway counters. */
CREATE TABLE Nodes (
	NodeID int NOT NULL PRIMARY KEY,
	Caption nvarchar(255) NULL,
	Vendor nvarchar(255) NULL,
	MachineType nvarchar(255) NULL,
	IP_Address varchar(50) NOT NULL,
	Status int NOT NULL DEFAULT 0,
	StatusDescription nvarchar(255) NULL,
	ResponseTime int NOT NULL DEFAULT 0,
	PercentLoss real NULL,
	Community nvarchar(255) NULL,
	RWCommunity nvarchar(255) NULL,
	DNS nvarchar(255) NOT NULL DEFAULT '',
	SysName nvarchar(255) NULL,
	Contact nvarchar(255) NULL,
	Location nvarchar(255) NULL,
	IOSImage nvarchar(255) NULL,
	IOSVersion nvarchar(255) NULL,
	ObjectSubType nvarchar(50) NULL,
	SysObjectID nvarchar(255) NULL,
	EngineID int NULL,
	AgentPort varchar(10) NULL,
	SNMPVersion tinyint NULL,
	SNMPV3AuthMethod varchar(10) NULL,
	SNMPV3Username nvarchar(100) NULL,
	SNMPV3Context nvarchar(100) NULL,
	SNMPV3PrivMethod varchar(10) NULL,
	SNMPV3PrivKey nvarchar(100) NULL,
	SNMPV3AuthKey nvarchar(100) NULL,
	RWSNMPV3AuthMethod varchar(10) NULL,
	RWSNMPV3Username nvarchar(100) NULL,
	RWSNMPV3Context nvarchar(100) NULL,
	RWSNMPV3PrivMethod varchar(10) NULL,
	RWSNMPV3PrivKey nvarchar(100) NULL,
	RWSNMPV3AuthKey nvarchar(100) NULL
)
CREATE TABLE Interfaces (
	InterfaceID int NOT NULL PRIMARY KEY,
	NodeID int NOT NULL,
	Caption nvarchar(255) NULL,
	FullName nvarchar(255) NULL,
	InterfaceName nvarchar(255) NULL,
	InterfaceAlias nvarchar(255) NULL,
	InterfaceIndex int NOT NULL,
	InterfaceType int NOT NULL DEFAULT 0,
	InterfaceTypeDescription nvarchar(255) NULL,
	PhysicalAddress varchar(50) NULL,
	Status int NOT NULL DEFAULT 0,
	AdminStatus int NOT NULL DEFAULT 0,
	OperStatus int NOT NULL DEFAULT 0,
	InterfaceLastChange datetime NULL,
	InPercentUtil real NULL,
	OutPercentUtil real NULL,
	InBandwidth float NULL,
	OutBandwidth float NULL,
	InterfaceSpeed float NULL,
	InBps real NULL,
	OutBps real NULL,
	InPps real NULL,
	OutPps real NULL,
	InPktSize smallint NULL,
	OutPktSize smallint NULL,
	InterfaceMTU int NULL,
	Counter64 char(1) NULL
)
CREATE TABLE Volumes (
	VolumeID int NOT NULL PRIMARY KEY,
	NodeID int NOT NULL,
	Caption nvarchar(255) NULL,
	FullName nvarchar(255) NULL,
	VolumeIndex int NOT NULL,
	VolumeDescription nvarchar(255) NULL,
	VolumeType varchar(50) NULL,
	VolumePercentUsed real NULL,
	VolumeSpaceUsed bigint NULL,
	VolumeSpaceAvailable bigint NULL,
	VolumeSize bigint NULL,
	Status varchar(20) NULL,
	VolumeResponding char(1) NULL,
	VolumeAllocationFailuresThisHour int NULL,
	VolumeAllocationFailuresToday int NULL,
	PollInterval int NULL,
	StatCollection int NULL,
	RediscoveryInterval int NULL
)
/* Custom properties: extra columns of Nodes, Interfaces or Volumes, one row each. */
CREATE TABLE CustomProperties (
	TableName nvarchar(50) NOT NULL,
	FieldName nvarchar(50) NOT NULL,
	CONSTRAINT PK_CustomProperties PRIMARY KEY (TableName, FieldName)
)
CREATE TABLE Engines (
	EngineID int NOT NULL PRIMARY KEY,
	ServerName nvarchar(255) NOT NULL
)
/* Advanced alerts; AlertStatus.ObjectType is 'Node', 'Interface', 'Voip QoS' or 'Voip Infrastructure'. */
CREATE TABLE AlertDefinitions (
	AlertDefID uniqueidentifier NOT NULL PRIMARY KEY,
	AlertName nvarchar(255) NULL
)
CREATE TABLE AlertStatus (
	AlertDefID uniqueidentifier NOT NULL,
	ActiveObject int NOT NULL,
	ObjectType nvarchar(50) NOT NULL,
	ObjectName nvarchar(255) NULL,
	TriggerTimeStamp datetime NULL
)
/* Web views, the resources placed on them and their properties. System and Customizable are 'Y' or 'N'.
   A resource is the user control ResourceFile in column ViewColumn of its view, ordered by Position. */
CREATE TABLE Views (
	ViewID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	ViewTitle nvarchar(200) NOT NULL,
	ViewType nvarchar(50) NOT NULL,
	Columns int NOT NULL DEFAULT 1,
	Column1Width int NOT NULL DEFAULT 0,
	Column2Width int NOT NULL DEFAULT 0,
	Column3Width int NOT NULL DEFAULT 0,
	System char(1) NOT NULL DEFAULT 'N',
	Customizable char(1) NOT NULL DEFAULT 'Y',
	LimitationID int NOT NULL DEFAULT 0
)
CREATE TABLE Resources (
	ResourceID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	ViewID int NOT NULL,
	ViewColumn int NOT NULL DEFAULT 1,
	Position int NOT NULL DEFAULT 0,
	ResourceFile nvarchar(255) NULL
)
CREATE TABLE ResourceProperties (
	ResourceID int NOT NULL,
	PropertyName nvarchar(50) NOT NULL,
	PropertyValue nvarchar(4000) NULL,
	CONSTRAINT PK_ResourceProperties PRIMARY KEY (ResourceID, PropertyName)
)
/* ObjectType is 'N' (node) or 'I' (interface). */
CREATE TABLE ViewsByDeviceType (
	DeviceType nvarchar(255) NOT NULL,
	ObjectType char(1) NOT NULL,
	ViewID int NOT NULL
)
/* Web accounts; the profile properties are columns (LimitationID1-3: 0 = none). */
CREATE TABLE Accounts (
	AccountID nvarchar(50) NOT NULL PRIMARY KEY,
	LimitationID1 int NOT NULL DEFAULT 0,
	LimitationID2 int NOT NULL DEFAULT 0,
	LimitationID3 int NOT NULL DEFAULT 0
)
CREATE TABLE WebUserSettings (
	AccountID nvarchar(50) NOT NULL,
	SettingName nvarchar(100) NOT NULL,
	SettingValue nvarchar(4000) NULL,
	CONSTRAINT PK_WebUserSettings PRIMARY KEY (AccountID, SettingName)
)
CREATE TABLE MenuItems (
	MenuItemID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	MenuName nvarchar(50) NOT NULL,
	Title nvarchar(100) NOT NULL,
	Link nvarchar(500) NOT NULL,
	Position int NOT NULL
)
/* Platform settings such as the NetPerfMon-...-Error/-Warning thresholds. */
CREATE TABLE Settings (
	SettingID nvarchar(100) NOT NULL PRIMARY KEY,
	CurrentValue float NOT NULL
)
/* Limitation types name a real table (Nodes, Interfaces, Volumes) and column; Method is 'Selection',
   'Checkbox' or 'Pattern'; System is 'Y' or 'N'. */
CREATE TABLE LimitationTypes (
	LimitationTypeID int NOT NULL PRIMARY KEY,
	LimitationTypeName nvarchar(100) NOT NULL,
	LimitationTypeTable nvarchar(128) NOT NULL,
	LimitationTypeField nvarchar(128) NOT NULL,
	Method varchar(20) NOT NULL,
	System char(1) NOT NULL DEFAULT 'N',
	Description nvarchar(500) NULL
)
CREATE TABLE Limitations (
	LimitationID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	LimitationTypeID int NOT NULL,
	Definition nvarchar(4000) NULL,
	WhereClause nvarchar(4000) NULL
)
