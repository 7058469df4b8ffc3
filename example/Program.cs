/*
 * Builds a web app that serves controllers and a Swagger document, with HiddenApiFilter added as a
 * document filter.
 */
using LORDELIX.AspNetCore.Attributes;
using LORDELIX.Swagger;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllers();
builder.Services.AddSwaggerGen(c => c.DocumentFilter<HiddenApiFilter>());
var app = builder.Build();
app.UseSwagger();
app.MapControllers();
app.Run();

[ApiController, Route("api/user")]
public class UserController : ControllerBase
{
    [HttpGet]
    public string Get() => "user";

    /// <summary>
    /// Marks only this action, so the GET on the same route stays unmarked.
    /// </summary>
    [HttpDelete, HiddenApi]
    public void Delete() { }
}

[ApiController, Route("api/admin"), HiddenApi]
public class AdminController : ControllerBase
{
    [HttpGet]
    public string Get() => "admin";
}
