/*
 * Plain result holder pairing a success flag with a login type code.
 */
namespace TaldeTec
{
    public class LoginEventResult
    {
        public bool IsSuccess { get; set; }

        public int LoginTypeCode { get; set; }
    }
}
