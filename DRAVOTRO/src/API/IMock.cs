namespace ExpressionCalculate
{
    /// <summary>What EmitCalculate compiles an expression into.</summary>
    public interface IMock
    {
        decimal Go();
    }
}
