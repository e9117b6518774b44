using Data.Models;
using Data.Repositories;

namespace Framework.Factories.Comunicacao
{
    public class AlbumFactory : GenericRepository<Album> { }

    public class ArtigoFactory : GenericRepository<Artigo> { }

    public class AutorFactory : GenericRepository<Autor> { }

    public class BlogFactory : GenericRepository<Blog> { }

    public class NoticiaFactory : GenericRepository<Noticia> { }

    public class ServicoFactory : GenericRepository<Servico> { }

    public class VideoFactory : GenericRepository<Video> { }

    public class VoucherEmitidoFactory : GenericRepository<VoucherEmitido> { }
}
