/*
 * Defines the event objects for login, logout and password changes. LoginEventBase carries a
 * numeric Code, a success flag and a numeric Method, and converts them to and from a flat JSON
 * object. LoginEvent inherits that shape unchanged; the other types are simple flag holders or
 * empty markers.
 */
using uFrame.Json;
using UnityEngine;
using uFrame.MVVM;

namespace TaldeTec
{
    public class LoginEventBase : IJSonSerializable
    {
        private int _Code;

        private bool _IsSuccess;

        private int _Method;

        public int Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                this._Code = value;
            }
        }

        public bool IsSuccess
        {
            get
            {
                return this._IsSuccess;
            }
            set
            {
                this._IsSuccess = value;
            }
        }

        public int Method
        {
            get
            {
                return this._Method;
            }
            set
            {
                this._Method = value;
            }
        }

        /// <summary>
        /// Writes the three fields under keys matching their property names, which Deserialize
        /// reads back.
        /// </summary>
        public virtual string Serialize()
        {
            JSONClass cLass = new JSONClass();
            cLass.Add("Code", new JSONData(this.Code));
            cLass.Add("IsSuccess", new JSONData(this.IsSuccess));
            cLass.Add("Method", new JSONData(this.Method));
            return cLass.ToString();
        }

        /// <summary>
        /// A key whose lookup compares equal to null is skipped and that field keeps its current
        /// value, so a fresh instance keeps its defaults of 0, false and 0 for any skipped key.
        /// </summary>
        public virtual void Deserialize(string json)
        {
            JSONNode item = JSON.Parse(json);
            if (item["Code"] != null)
            {
                this.Code = item["Code"].AsInt;
            }
            if (item["IsSuccess"] != null)
            {
                this.IsSuccess = item["IsSuccess"].AsBool;
            }
            if (item["Method"] != null)
            {
                this.Method = item["Method"].AsInt;
            }
        }
    }

    public class LoginAgreeEvent
    {
        public bool IsAgree { get; set; }
    }

    public class LoginAnimaEndEvent
    {
    }

    public class LoginEvent : LoginEventBase
    {
    }

    public class LogoutEvent
    {
    }

    /// <summary>
    /// Carries only whether setting the password succeeded.
    /// </summary>
    public class SetPasswordEvent
    {
        public bool IsSuccess { get; set; }

        public SetPasswordEvent(bool isSuccess)
        {
            this.IsSuccess = isSuccess;
        }
    }

    public class UpdatePasswordEvent
    {
        public bool IsSuccess { get; set; }

        public UpdatePasswordEvent(bool isSuccess)
        {
            this.IsSuccess = isSuccess;
        }
    }
}
