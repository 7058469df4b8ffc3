/*
 * Removes operations from the generated OpenAPI document when their action method, or the type it
 * was reflected from, carries HiddenApiAttribute, by matching each such API description to a
 * document path key.
 */
using LORDELIX.AspNetCore.Attributes;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Swashbuckle.AspNetCore.SwaggerGen;
using System;
using System.Linq;
using System.Reflection;

namespace LORDELIX.Swagger
{
    public class HiddenApiFilter : IDocumentFilter
    {
        public void Apply(Microsoft.OpenApi.Models.OpenApiDocument swaggerDoc, DocumentFilterContext context)
        {
            foreach (var apiDesc in context.ApiDescriptions)
            {
                if (apiDesc.TryGetMethodInfo(out MethodInfo methodInfo))
                {
                    // Matching is by exact attribute type, so a subclass of HiddenApiAttribute
                    // does not count.
                    if (!methodInfo.ReflectedType.CustomAttributes.Any(t => t.AttributeType == typeof(HiddenApiAttribute)) &&
                        !methodInfo.CustomAttributes.Any(t => t.AttributeType == typeof(HiddenApiAttribute)))
                    {
                        continue;
                    }

                    // Document path keys start with a slash and have no query part, so
                    // "api/items?id={id}" becomes "/api/items".
                    var key = "/" + apiDesc.RelativePath;
                    if (key.Contains('?'))
                    {
                        int idx = key.IndexOf('?');
                        key = key.Substring(0, idx);
                    }
                    // Removes only this action's operation, and the path entry once it has none left.
                    if (swaggerDoc.Paths.TryGetValue(key, out var path))
                    {
                        // The HTTP method is parsed case-insensitively, so "GET" maps to
                        // OperationType.Get.
                        path.Operations.Remove(Enum.Parse<Microsoft.OpenApi.Models.OperationType>(apiDesc.HttpMethod, true));
                        if (path.Operations.Count == 0)
                        {
                            swaggerDoc.Paths.Remove(key);
                        }
                    }
                }
            }
        }
    }
}
