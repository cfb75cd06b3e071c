/*
 * Fetches serve data from the REST backend. Setup publishes the service through the static
 * Instance. Each getter awaits RestService.Get on a fixed path and returns the response's Result
 * payload.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.Kernel;
using Assets.Code.Serves.Dto;

namespace TaldeTec
{
    public class ServeService : SystemService
    {
        public static ServeService Instance;

        [Inject]
        public RestService RestService { get; set; }

        public override void Setup()
        {
            base.Setup();

            // Instance stays null until the kernel runs Setup, so callers must not reach it
            // earlier.
            Instance = this;
        }


        public async Task<List<ServeDto>> GetAllServes()
        {
            var result = await RestService.Get<List<ServeDto>>("/services/app/Serve/GetAllServes");
            return result.Result;
        }

        public async Task<List<ScanDiscernDto>> GetScanDiscerns()
        {
            var result = await RestService.Get<List<ScanDiscernDto>>("/services/app/Serve/GetScanDiscerns");
            return result.Result;
        }
    }

}
