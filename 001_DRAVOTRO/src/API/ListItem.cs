namespace DRAVOTRO.API
{
    /// <summary>An item of a combo box: Value is stored, Text is shown.</summary>
    public class ListItem
    {
        public ListItem(string value, string text)
        {
            Value = value;
            Text = text;
        }

        public string Value { get; set; }
        public string Text { get; set; }
    }
}
