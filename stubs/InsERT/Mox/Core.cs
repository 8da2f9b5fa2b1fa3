// Stand-in for the ERP SDK's core definitions (InsERT.Mox.Core): the kinds of business objects a configuration applies to.
namespace InsERT.Mox.Core
{
    public enum TypObiektuBiznesowego
    {
        DokumentSprzedazy = 1
    }
}
