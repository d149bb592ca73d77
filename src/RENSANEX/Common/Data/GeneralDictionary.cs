using System.Collections.Generic;

namespace AlriLor.RENSANEX.Common.Data
{
    /// <summary>
    /// 문자열 키로 값을 담는 사전입니다. [key]는 없는 키에서 예외를, [key, 기본값]은 기본값을 돌려줍니다.
    /// </summary>
    public class GeneralDictionary : Dictionary<string, object>
    {
        public object this[string szKey, object objDefault]
        {
            get
            {
                object value;
                return TryGetValue(szKey, out value) ? value : objDefault;
            }
        }
    }

    /// <summary>
    /// 화면 전문과 서비스 파라미터에 쓰이는 이름입니다(GeneralDictionary와 같은 구현).
    /// </summary>
    public class ObjectDictionary : GeneralDictionary
    {
    }
}
