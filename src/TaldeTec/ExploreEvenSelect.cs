/*
 * Routes a selected exploration to the GUI for its type and subtype. SelectExplore packs the ids
 * and DTOs into an UpdateExploreEvent, and OpenEventHandle opens the matching screen. IsBox and
 * IsRole let other code classify an ExploreDto by the same type and subtype values.
 */
using Assets.Code.Common.SimpleClasses;
using Boo.Lang;
using FensaBex.Common;
using UnityEngine;
using FensaBex.TaldeTec.View;

namespace TaldeTec
{
    public class ExploreEvenSelect : MonoBehaviour
    {
        public static void SelectExplore(int routeId, int exploreId,ExploreDto exploreDto,ExploreRoleDto exploreRoleDto)
        {
            OpenEventHandle(new UpdateExploreEvent
            {
                RouteId = routeId,
                ExploreId = exploreId,
                ExploreDto = exploreDto,
                ExploreType = (int)(exploreDto.Type),
                ExploreSubType = exploreDto.SubType,
                ExploreRoleDto = exploreRoleDto
            });
        }

        private static void OpenEventHandle(UpdateExploreEvent evt)
        {
            ExploreType type = (ExploreType) evt.ExploreType;
            // Thank-you letters of type Normal open the treasure box, which receives only the
            // explore id.
            if (type==ExploreType.Normal&&evt.ExploreSubType==(int)ExploreNormalType.ThankYouLetter)
            {
                GuiManager.Instance.Open<ExploreTreasureBoxGui>(evt.ExploreId);
            }
            else if(evt.ExploreType==(int)ExploreType.Special)
            {
                // Special explorations open the AR screen only for the History subtype; any other
                // Special subtype opens nothing.
                if ((ExploreNormalType) evt.ExploreSubType == ExploreNormalType.History)
                {
                    GuiManager.Instance.Open<ExploreARGui>(evt);
                }
            }
            else
            {
                // Every other case, including Normal explorations that are not thank-you letters,
                // reads the subtype as ExploreImportantType, and unmatched values open nothing.
                // The AR screen receives the whole event; the other screens receive only the id.
                switch ((ExploreImportantType) evt.ExploreSubType)
                {
                    case ExploreImportantType.Culture:
                        GuiManager.Instance.Open<ExploreQuestionGui>(evt.ExploreId);
                        break;
                    case ExploreImportantType.Person:
                        GuiManager.Instance.Open<ExploreARGui>(evt);
                        break;
                    case ExploreImportantType.Tape:
                        GuiManager.Instance.Open<ExploreTapGui>(evt.ExploreId);
                        break;
                }
            }
        }

        /// <summary>
        /// 是否是宝箱
        /// </summary>
        public static bool IsBox(ExploreDto exploreDto)
        {
            // Applies the same test as the first branch of OpenEventHandle.
            return exploreDto.Type == ExploreType.Normal && exploreDto.SubType == (int)ExploreNormalType.ThankYouLetter;
        }

        /// <summary>
        /// 是否是角色
        /// </summary>
        public static bool IsRole(ExploreDto exploreDto)
        {
            // && binds tighter than ||, so this is true for Normal People or for Important Person.
            return exploreDto.Type == ExploreType.Normal && exploreDto.SubType == (int)ExploreNormalType.People 
                || exploreDto.Type == ExploreType.Important && exploreDto.SubType == (int) ExploreImportantType.Person;
        }
    }
}
