/*
 * Data carrier holding route and explore ids, the explore type and subtype, and the explore and
 * role DTOs.
 */
using TaldeTec;
using UnityEngine;

public class UpdateExploreEvent
{
    public int RouteId { get; set; }
    public int ExploreId { get; set; }
    public int ExploreType { get; set; }
    public int ExploreSubType { get; set; }
    public ExploreDto ExploreDto { get; set; }
    public ExploreRoleDto ExploreRoleDto { get; set; }
}
