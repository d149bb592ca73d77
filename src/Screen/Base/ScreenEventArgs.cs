/*
 * Event payload passed between screens: an optional target screen code plus a keyed data bag.
 */
namespace AlriLor.Screen.Base
{
    using System;
    using AlriLor.RENSANEX.Common.Data;

    public class ScreenEventArgs : EventArgs
    {        
        /// <summary>
        /// 수신된 통신문서를 처리할 화면
        /// </summary>
        public String TargetScreenCode
        {
            get
            {
                return _TargetScreenCode;
            }
            set
            {
                _TargetScreenCode = value;
            }
        }
        protected String _TargetScreenCode = "";

        /// <summary>
        /// Created per instance, so each event carries its own dictionary and senders can add to it
        /// at once.
        /// </summary>
        public ObjectDictionary Data = new ObjectDictionary();
    }
}
