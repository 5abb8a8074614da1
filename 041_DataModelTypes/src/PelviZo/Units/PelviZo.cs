/*
 * Empty unit class of PelviZo; it runs no initialisation code.
 */
namespace PelviZo.Units
{
    public sealed class PelviZo
    {
    }
}
