/*
 * Runs the generated registrations in the base Load, then registers a new WeatherService in the
 * container.
 */
using uFrame.Kernel;

namespace TaldeTec
{
    public class WeatherLoader : WeatherLoaderBase
    {
        public override void Load()
        {
            base.Load();

            //此处注册uframe服务
            Container.RegisterService(new WeatherService());
        }
    }
}
