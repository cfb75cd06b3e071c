/*
 * Plain data holder for one explore event, tied to its explore by ExploreId, with name, image,
 * introduction and tip strings.
 */
using UnityEngine;

public class ExploreEventDto 
{
    public int Id { get; set; }

    public int ExploreId { get; set; }

    public string Name { get; set; }

    public string Image { get; set; }

    public string EventIntroduction { get; set; }

    public string Tip { get; set; }

    public string BuildImage { get; set; }
}
