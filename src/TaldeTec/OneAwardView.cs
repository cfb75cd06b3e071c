/*
 * Passes each OneAward view model change on to the OneAwardImage component. The raw ints for item
 * type and award type are first converted into the ExchangeItemType and AwardType enums.
 */
namespace TaldeTec
{
	using UnityEngine;
    using System;
	using UniRx;

	public class OneAwardView : OneAwardViewBase
	{

	    public OneAwardView()
	    {

	    }

	    public override void BoxCountChanged(int arg1)
	    {
	        OneAwardImage.SetCount(arg1);
	    }

	    public override void ItemIdChanged(int arg1)
	    {
	        OneAwardImage.SetItemId(arg1);
	    }

	    public override async void ItemPictureChanged(string arg1)
	    {
            if (arg1 == null)
                return;
            // Null URLs are dropped above. Because the method is async void, the binding that
            // called it returns at this await, and the icon is set only when the load completes.
            var texture = await ImageCacheService.Instance.LoadTexture2DFromServer(arg1);
            OneAwardImage.SetAwardIcon(texture);
        }

        public override void ItemTypeChanged(int arg1)
        {
            OneAwardImage.SetAwardShow((ExchangeItemType) arg1);
        }

        public override void IsUseChanged(bool arg1)
        {
            OneAwardImage.SetIsUse(arg1);
        }
        public override void SumChanged(string arg1)
        {
            OneAwardImage.SetSum(arg1);
        }

        public override void ItemNameChanged(string arg1)
        {
            OneAwardImage.SetName(arg1);
        }

        public override void AwardTypeChanged(int arg1)
        {
            base.AwardTypeChanged(arg1);
            // The base handler runs first and is empty in OneAwardViewBase, then the int is cast
            // to AwardType.
            OneAwardImage.SetItemType((AwardType)arg1);
        }
    }
}
