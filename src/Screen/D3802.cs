/*
 * Reuses the D2003 text dialog as it is and changes only its screen code, name and description.
 */
namespace AlriLor.Screen
{
    /// <summary>
    /// 쿼리작성: D2003 텍스트 창에서 쿼리를 작성한다.
    /// </summary>
    public class D3802 : D2003
    {
        public override string GetScreenCode()
        {
            return "3802";
        }

        public override string GetScreenName()
        {
            return "[D3802] 쿼리작성";
        }

        public override string GetScreenDescription()
        {
            return "ERP 조회 쿼리를 작성합니다.";
        }
    }
}
