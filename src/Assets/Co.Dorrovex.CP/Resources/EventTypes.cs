// Seasonal events; gSimulation.eventType names the active one.
public enum EventTypes
{
	None,
	NoEvent,
	Valentine,
	SaintPetersDay,
	Easter,
	LabourDay,
}
