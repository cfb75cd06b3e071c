/*
 * Plain data holder describing a role attached to an explore by ExploreId. Apart from the two ids
 * every field is a string, including BriDate, ModelPictures and ModelAniIcons, and this type does
 * no parsing or splitting of any of them.
 */
using UnityEngine;

namespace TaldeTec
{
    public class  ExploreRoleDto 
    {
        public int Id { get; set; }

        public int ExploreId { get; set; }

        public string Name { get; set; }

        public string ImageName { get; set; }

        public string ModelName { get; set; }

        public string ModelPictures { get; set; }

        public string ModelAniIcons { get; set; }

        public string Introduction { get; set; }

        public string Access { get; set; }

        public string Tag { get; set; }

        public string Tip { get; set; }

        public string BriDate { get; set; }

        public string IntroductionAnination { get; set; }

        public string DialogBG { get; set; }
    }
}
