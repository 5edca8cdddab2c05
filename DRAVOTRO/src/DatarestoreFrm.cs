namespace DRAVOTRO
{
    /// <summary>数据还原: reads a file of DatabackupFrm back into the database, after a yes/no question.</summary>
    public class DatarestoreFrm : DatabackupFrm
    {
        public DatarestoreFrm() : base(true) { }
    }
}
