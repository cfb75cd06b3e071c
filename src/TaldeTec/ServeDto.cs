/*
 * Data holder for a serve entry, with a name, an intro text and a picture string, all exposed as
 * settable auto-properties.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;

namespace TaldeTec
{
    public class ServeDto
    {
        public ServeDto()
        {
        }
        
        public string Name { get; set; }

        public string Intro { get; set; }

        public string ServePicture { get; set; }
    }
}
