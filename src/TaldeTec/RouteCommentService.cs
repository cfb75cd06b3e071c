/*
 * Wraps three route-comment endpoints of the REST backend through the injected RestService, which
 * must be set before any call. The two fetches send their integer arguments as string key-value
 * parameters and return the response's Result list. The create call serializes a comment to JSON,
 * posts it, and reports the response's Success flag.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using uFrame.IOC;
using uFrame.Kernel;

namespace TaldeTec
{
	public class RouteCommentService:SystemService
	{
		[Inject]
		public RestService RestService { get; set; }

		public async Task<List<AltaRa.DTO.RouteCommentDto>> GetRouteComments(int routeId, int startIndex, int count)
		{
			// Keys are sent exactly as written here, capitalised, while GetPathFreshComents uses
			// lowercase routeId and num.
			var param = new Dictionary<string, string>();
			param.Add("RouteId",routeId.ToString());
			param.Add("StartIndex",startIndex.ToString());
			param.Add("Count",count.ToString());
			
			var data = await RestService.Get<List<AltaRa.DTO.RouteCommentDto>>("/services/app/Route/GetRouteComment", param);
			return data.Result;
		}
		
		public async Task<List<AltaRa.DTO.RouteCommentDto>> GetPathFreshComents(int routeId, int commentNum)
		{
			var param = new Dictionary<string, string>();
			param.Add("routeId", routeId.ToString());
			param.Add("num", commentNum.ToString());
			
			var data = await RestService.Get<List<AltaRa.DTO.RouteCommentDto>>("/services/app/Route/GetRouteNewComment",param);
			return data.Result;
		}

		public async Task<bool> CreateComment(AltaRa.DTO.RouteCommentDto comment)
		{
			var commentJson = JsonConvert.SerializeObject(comment);
			// Only Success is read; any comment returned in the response is discarded.
			var data = await RestService.Post<AltaRa.DTO.RouteCommentDto>("/services/app/Route/SetRouteComment",commentJson);
			return data.Success;
		}
	}
}
