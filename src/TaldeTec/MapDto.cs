/*
 * Holds the layout data for one map image: its pixel size, scale values, two reference points
 * given both as locations and as pixel coordinates, and its offset from the maps above and to the
 * left. Each private field has a matching get/set property with no checks, so any value, including
 * null or negative, is stored as given. The long constructor fills only the core geometry; the
 * remaining fields start at their defaults.
 */
namespace TaldeTec
{
    public class MapDto
    {
        private int id;                     //最外层图片id
        private int mapAreaId;              //系统地图id
        private float pixelWidth;           //图片像素坐标宽度
        private float pixelHeight;          //图片像素坐标高度
        private string mapName;             //图片名称
        private float proportion;           //比例
        private float scaleCoef;            //缩放系数
        /// <summary>
        /// Reference locations and their pixel coordinates are kept as raw strings; nothing here
        /// parses or checks their format.
        /// </summary>
        private string referenceLoc1;       //参照点1
        private string referenceLoc2;       //参照点2
        private string referencePixel1 ;    //参照点1的图片像素坐标
        private string referencePixel2 ;    //参照点2的图片像素坐标
        private string deltaCenterPos;      //图片中心点与最外层图片的角度相差值
        private float intervalWidth;        //在本张地图上方的地图宽度
        private float invervalHeight;       //在本张地图左侧的地图高度
        private string referenceLoc1Introduction ;       //参照点1
        private string referenceLoc2Introduction ;       //参照点2
        private bool isMutipack;
        private int mutipackNum;

        /// <summary>
        /// Leaves every field at its default, 0, null or false, for the properties to be set
        /// afterwards.
        /// </summary>
        public MapDto()
        {
        }

        /// <summary>
        /// Sets the twelve core fields; intervalWidth, invervalHeight, both introductions,
        /// isMutipack and mutipackNum stay at 0, null or false until set through their properties.
        /// </summary>
        public MapDto(int id, int mapAreaId, float pixelWidth, float pixelHeight,
            string mapName, float proportion, float scaleCoef, string referenceLoc1,
            string referenceLoc2, string referencePixel1, string referencePixel2,
            string deltaCenterPos)
        {
            this.id = id;
            this.mapAreaId = mapAreaId;
            this.pixelWidth = pixelWidth;
            this.pixelHeight = pixelHeight;
            this.mapName = mapName;
            this.proportion = proportion;
            this.scaleCoef = scaleCoef;
            this.referenceLoc1 = referenceLoc1;
            this.referenceLoc2 = referenceLoc2;
            this.referencePixel1 = referencePixel1;
            this.referencePixel2 = referencePixel2;
            this.deltaCenterPos = deltaCenterPos;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public float PixelWidth
        {
            get { return pixelWidth; }
            set { pixelWidth = value; }
        }

        public float PixelHeight
        {
            get { return pixelHeight; }
            set { pixelHeight = value; }
        }

        public float Proportion
        {
            get { return proportion; }
            set { proportion = value; }
        }

        public float ScaleCoef
        {
            get { return scaleCoef; }
            set { scaleCoef = value; }
        }

        public string ReferenceLoc1
        {
            get { return referenceLoc1; }
            set { referenceLoc1 = value; }
        }

        public string ReferenceLoc2
        {
            get { return referenceLoc2; }
            set { referenceLoc2 = value; }
        }

        public string ReferencePixel1
        {
            get { return referencePixel1; }
            set { referencePixel1 = value; }
        }

        public string ReferencePixel2
        {
            get { return referencePixel2; }
            set { referencePixel2 = value; }
        }

        public string MapName
        {
            get { return mapName; }
            set { mapName = value; }
        }

        public string DeltaCenterPos
        {
            get { return deltaCenterPos; }
            set { deltaCenterPos = value; }
        }

        /// <summary>
        /// Exposes the mapAreaId field; the trailing 1 is part of the property's name, so callers
        /// must use MapAreaId1.
        /// </summary>
        public int MapAreaId1
        {
            get { return mapAreaId; }
            set { mapAreaId = value; }
        }

        /// <summary>
        /// This and InvervalHeight are never set by either constructor, so they read 0 until
        /// assigned.
        /// </summary>
        public float IntervalWidth
        {
            get { return intervalWidth; }
            set { intervalWidth = value; }
        }

        public float InvervalHeight
        {
            get { return invervalHeight; }
            set { invervalHeight = value; }
        }

        /// <summary>
        /// Both introduction strings are likewise untouched by the constructors and read null until
        /// set.
        /// </summary>
        public string ReferenceLoc1Introduction
        {
            get { return referenceLoc1Introduction; }
            set { referenceLoc1Introduction = value; }
        }

        public string ReferenceLoc2Introduction
        {
            get { return referenceLoc2Introduction; }
            set { referenceLoc2Introduction = value; }
        }

        /// <summary>
        /// IsMutipack and MutipackNum are independent fields; nothing here keeps MutipackNum
        /// consistent with the flag.
        /// </summary>
        public bool IsMutipack
        {
            get { return isMutipack; }
            set { isMutipack = value; }
        }

        public int MutipackNum
        {
            get { return mutipackNum; }
            set { mutipackNum = value; }
        }
    }
}
