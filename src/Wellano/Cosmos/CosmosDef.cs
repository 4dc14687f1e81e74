/*
 * Menu path prefix for Cosmos editor menu items.
 */
namespace Wellano.Cosmos
{
  public static class CosmosDef
  {
    public const string MENU_NAME_COSMOS_ROOT = "Wellano Framework/Cosmos/";
  }
}
