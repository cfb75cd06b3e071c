/*
 * Data holder pairing one explore entry with its state and its figure list.
 */
using System.Collections.Generic;
using FensaBex.TaldeTec.View;
using TaldeTec;

public class RDexploreItem {
    public ExploreDto exploreDto;
    public ExploreStateDto exploreStateDto;
    public List<FigureDto> figureDto;
}
