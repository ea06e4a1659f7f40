/*
 * Describes one EncLog metadata table row as two Int32Field values, Token then FuncCode, each
 * looked up by its registered name.
 */
namespace FenroVik.CliPe
{
    public class EncLogTableItem : TableItemStructure
    {
        public Int32Field Token    { get { return (Int32Field)this["Token"]; } }
        public Int32Field FuncCode { get { return (Int32Field)this["FuncCode"]; } }


        protected override void OnRegisterFields()
        {
            AddField("Token",    new Int32Field());
            AddField("FuncCode", new Int32Field());
        }
    }
}
