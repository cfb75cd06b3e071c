/*
 * Plain data holder pairing a RoleId with a Contnent string; it has no logic.
 */
using UnityEngine;

public class ExploreDialogDto 
{
    public int RoleId { get; set; }

    public string Contnent { get; set; }
}
