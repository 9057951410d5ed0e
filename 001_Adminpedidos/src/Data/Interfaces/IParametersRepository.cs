/*
 * Two async overloads return a bool flag; one takes a database name.
 */
using System;
using System.Threading.Tasks;
using Admin_pedidos.modelo.Entities;

namespace Admin_pedidos.Data.Interfaces
{
    interface IParametersRepository
    {
        Task<bool> UsePriceWithIva();
        Task<bool> UsePriceWithIva(String database);
    }
}
