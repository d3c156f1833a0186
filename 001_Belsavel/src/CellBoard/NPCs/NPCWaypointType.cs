namespace Belsavel.CellBoard.NPCs
{
    /// <summary>
    /// Describes different types of NPC waypoints that NPC interactions may have.
    /// </summary>
    public enum NPCWaypointType
    {
        /// <summary>
        /// None is the first member, so it is the default value of an unset field.
        /// </summary>
        None,
        Chair,
        Counter,
        DoorEntry,
        DoorExit,
        Host,
        BakerCounter,
        Appliance,
        Road,
        Pantry
    }
}
