/// <summary>
/// Event class used for communication between different aggregates
/// Consider this a DTO for Events
/// </summary>
public class RefreshPathKnapsackEvent
{
    
    
}
