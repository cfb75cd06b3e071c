/*
 * Carries a user id and an UpLevelOrder value as public fields, not properties.
 */
using Newtonsoft.Json;
using uFrame.MVVM;
using uFrame.MVVM.Services;

namespace Assets.Code.Accomplishment.Dto
{
    public class RefreshLevelDto
    {
        public long UserId;
        public int UpLevelOrder;
        public RefreshLevelDto()
        {
            
        }
    }
}
