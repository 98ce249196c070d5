// Stand-in for the Fenlaria loadout note service, an outside system that can't be had here. It answers the
// two SOAP 1.2 operations of RemediationService over HTTPS with a client certificate, keeps the notes it has
// processed in memory, and prints one line per request.
using System.Collections.Concurrent;
using System.Xml.Linq;
using Microsoft.AspNetCore.Server.Kestrel.Https;

// Picks the operation from the local name of the body's first element. An empty loadout number
// gets a SOAP 1.2 Sender fault with status 500. Processing records the number and version and
// reports a repeat, while validating only looks the pair up.
FenlariaStandIn.Build(args).Run();

public static class FenlariaStandIn
{
    static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
    static readonly XNamespace Service = "http://schemas.nevatech.com/services/";

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        builder.WebHost.ConfigureKestrel(kestrel => kestrel.ConfigureHttpsDefaults(https =>
        {
            https.ClientCertificateMode = ClientCertificateMode.RequireCertificate;
            https.AllowAnyClientCertificate();
        }));
        var app = builder.Build();
        var processed = new ConcurrentDictionary<(string Number, string Version), bool>();

        app.MapPost("/{**path}", async context =>
        {
            var envelope = await XDocument.LoadAsync(context.Request.Body, LoadOptions.None, context.RequestAborted);
            var note = envelope.Root?.Element(Soap + "Body")?.Elements().FirstOrDefault();
            var operation = note?.Name.LocalName.Replace("ZelnRfc", "");
            var number = (string)note?.Element(Service + "ILoadoutNo") ?? "";
            var version = (string)note?.Element(Service + "ILoadoutHd")?.Element(Service + "VersionNo") ?? "";
            var subject = context.Connection.ClientCertificate?.Subject;
            context.Response.ContentType = "application/soap+xml; charset=utf-8";

            XElement body;
            string answer;
            if (number == "")
            {
                answer = "The loadout number is empty";
                context.Response.StatusCode = StatusCodes.Status500InternalServerError;
                body = new XElement(Soap + "Fault",
                    new XElement(Soap + "Code", new XElement(Soap + "Value", "s:Sender")),
                    new XElement(Soap + "Reason", new XElement(Soap + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), answer)));
            }
            else
            {
                var known = operation == "ProcessLoadoutNote" ? !processed.TryAdd((number, version), true) : processed.ContainsKey((number, version));
                var errors = known ? new[] { $"Loadout note {number} version {version} has already been processed" } : [];
                answer = errors.Length == 0 ? "no errors" : string.Join("; ", errors);
                body = new XElement(Service + $"ZelnRfc{operation}Response",
                    new XElement(Service + "EErrorsT", errors.Select(error => new XElement(Service + "item", error))));
            }

            Console.WriteLine($"{operation} loadout {number} version {version} from {subject}: {answer}");
            var reply = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap), new XElement(Soap + "Body", body));
            await context.Response.WriteAsync(reply.ToString(SaveOptions.DisableFormatting));
        });
        return app;
    }
}
