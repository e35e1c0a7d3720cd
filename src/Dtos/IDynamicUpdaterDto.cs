/*
 * A marker interface that DTO types need in order to pass through Build and SendChanges.
 */
namespace Ixsarix.Pegasus.Interop.Dtos
{
  public interface IDynamicUpdaterDto
  {
  }
}
