// Stand-in for the ERP SDK's business-object contracts (InsERT.Mox.ObiektyBiznesowe): objects whose Dane the caller fills and saves.
namespace InsERT.Mox.ObiektyBiznesowe
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using InsERT.Moria.ModelDanych;
    using InsERT.Mox.BusinessObjects;

    /// <summary>One business object: its data are saved with Zapisz and removed with Usun.</summary>
    public interface IObiektBiznesowy : IBusinessObject
    {
        bool MoznaUsunac { get; }

        bool Zapisz();

        bool Usun();

        /// <summary>The errors of the last failed operation, one per line.</summary>
        string A();
    }

    public interface IObiektBiznesowy<T> : IObiektBiznesowy
    {
        T Dane { get; }
    }

    /// <summary>The stored data of one kind.</summary>
    public interface IDane<T>
    {
        IQueryable<T> Wszystkie();

        IQueryable<T> Wszystkie(Expression<Func<T, bool>> warunek);

        /// <summary>The first stored item that meets the condition, or null.</summary>
        T Pierwszy(Expression<Func<T, bool>> warunek);
    }

    public interface IObiektyBiznesowe<TDane, TZbior>
    {
        TZbior Dane { get; }
    }

    public interface IObiektyBiznesowe<TObiekt, TDane, TZbior> : IObiektyBiznesowe<TDane, TZbior>
    {
        /// <summary>The business object over stored data; null for null.</summary>
        TObiekt Znajdz(TDane dane);
    }

    public interface IObiektyBiznesoweDokumentow<TObiekt, TDane, TZbior> : IObiektyBiznesowe<TObiekt, TDane, TZbior>
    {
        /// <summary>A new, unsaved document of the given configuration.</summary>
        TObiekt Utworz(Konfiguracja konfiguracja);
    }
}
