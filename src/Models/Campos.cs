using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Plataforma.Models
{
    /// <summary>
    /// O que as views compartilhadas leem dos modelos: o tipo dos itens de uma lista e as propriedades que são campos;
    /// </summary>
    public static class Campos
    {
        public static Type TipoDosItens(object lista)
        {
            return lista.GetType().GetInterfaces()
                .First(a => a.IsGenericType && a.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
        }

        public static IEnumerable<PropertyInfo> Simples(Type tipo)
        {
            return tipo.GetProperties().Where(a =>
            {
                var valor = Nullable.GetUnderlyingType(a.PropertyType) ?? a.PropertyType;
                return valor.IsPrimitive || valor == typeof(string) || valor == typeof(decimal) || valor == typeof(DateTime);
            });
        }
    }
}
