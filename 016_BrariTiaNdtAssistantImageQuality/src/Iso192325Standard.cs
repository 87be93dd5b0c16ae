namespace BrariTia.NdtAssistant.ImageQualityStandards.Domain.Impl.Tables
{
    /// <summary>
    /// Registered in the container but declares no members.
    /// </summary>
    public class Iso192325Standard
    {
    }
}
