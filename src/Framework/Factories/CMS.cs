using System.Collections.Generic;
using System.Linq;
using Data.Models;
using Data.Repositories;

namespace Framework.Factories.CMS
{
    public class AgendaFactory : GenericRepository<Agenda> { }

    public class ArquivoFactory : GenericRepository<Arquivo> { }

    public class BannerFactory : GenericRepository<Banner> { }

    public class ContatoFactory : GenericRepository<Contato> { }

    public class ContatoRespostaFactory : GenericRepository<ContatoResposta> { }

    public class ConvenioFactory : GenericRepository<Convenio> { }

    public class DepoimentoFactory : GenericRepository<Depoimento> { }

    public class EspecialidadeFactory : GenericRepository<Especialidade> { }

    public class EstadoFactory : GenericRepository<Estado> { }

    public class EventoFactory : GenericRepository<Evento>
    {
        /// <summary>
        /// Os eventos cuja data não passou;
        /// </summary>
        public IEnumerable<Evento> GetItensDisponiveis()
        {
            var hoje = Framework.Tools.Helpers.HorarioBrasilia().Date;
            return GetItens().Where(a => a.Data >= hoje);
        }
    }

    public class EventoClienteFactory : GenericRepository<EventoCliente> { }

    public class FAQFactory : GenericRepository<FAQ> { }

    public class IdiomaFactory : GenericRepository<Idioma> { }

    public class MunicipioFactory : GenericRepository<Municipio> { }

    public class PageFactory : GenericRepository<Page> { }

    public class TipoPageFactory : GenericRepository<TipoPage> { }

    public class VoucherFactory : GenericRepository<Voucher> { }
}
