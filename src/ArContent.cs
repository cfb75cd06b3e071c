/// <summary>
/// AR scan contents. ImageTargets numbers its image targets from 1 in child order, so the values
/// follow the order of the targets: 1 is Arxca ... 16 is Aryy.
/// </summary>
public enum ArContent
{
    Arxca = 1,
    Arcxg,
    Arwdldj,
    Arhbl,
    Arhsly,
    Arshkzd,
    Arlgt,
    Arim,
    Arlbl,
    Arlyg,
    Arnxmtd,
    Arnbtyd,
    Arsyl,
    Arthct,
    Arwxd,
    Aryy
}
