/*
 * Chooses between the two Swagger libraries, NSwag and Swashbuckle.
 */
namespace Selvelix.Common.Swagger;
public enum SwaggerType
{
    NSwag,
    Swashbuckle
}
