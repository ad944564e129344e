namespace VELSAVEL
{
    public class Flow
    {
        public Flow()
        {
        }
        
        public string FuncTag { get; set; }   // 功能代號
        public string BillID { get; set; }    // 表單代號
        public string BillName { get; set; }  // 表單名稱
        public string BillDate { get; set; }  // 送簽日期
        public string ProposerID { get; set; }    // 送簽人代號
        public string ProposerName { get; set; }  // 送簽人
        /// <summary>
        /// An unset SystemType defaults to 0, so it reads as Portal.
        /// </summary>
        public int SystemType { get; set; }    // 模組 0: Portal 1: WORKFLOW 
        /// <summary>
        /// An unset IsAgent defaults to 0, which is neither coded value.
        /// </summary>
        public int IsAgent { get; set; }       // 代簽 1: 是 -1: 否
    }
}
