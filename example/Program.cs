// Does a calling program's part: checks a loadout note, then validates or commits it with the Fenlaria
// service. Arguments: validate|commit NOTE.json [ENDPOINT [PFX PASSWORD]]; without an endpoint nothing is sent.
using System;
using System.IO;
using System.Text.Json;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Certificates;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Models;
using Torvovia.JalroLor.Services.ZalvoVia.RemediationServices.Validators;

// Reads a loadout note from JSON and checks it locally with LoadOutValidator. Only when that check
// finds nothing does it pass the note to ServiceWrapper, then prints the service's errors and the
// JSON it sent. It exits with 2 for wrong usage, 1 for any local or service error, and 0
// otherwise. Because && binds tighter than ||, usage fails when there are too few arguments or the
// verb is neither word.
if (args.Length < 2 || args[0] != "validate" && args[0] != "commit")
{
    Console.Error.WriteLine("usage: validate|commit NOTE.json [ENDPOINT [PFX PASSWORD]]");
    return 2;
}

var commit = args[0] == "commit";
var request = JsonSerializer.Deserialize<ElectronicLoadoutNoteRequest>(File.ReadAllText(args[1]));
request.LoggingCallback = line => Console.WriteLine($"log: {line}");

var validator = new LoadOutValidator();
var check = commit ? validator.ValidateCommitRequest(request) : validator.ValidateValidateRequest(request);
if (check.Errors.Count > 0)
{
    check.Errors.ForEach(error => Console.WriteLine($"error: {error}"));
    return 1;
}

var endpoint = args.Length > 2 ? args[2] : null;
// A certificate is built only when both a PFX path and its password are given; a path alone leaves
// it null.
var certificate = args.Length > 4 ? new X509Certificate2Factory().Create(args[3], args[4]) : null;
// The last argument is true exactly when an endpoint was given, so a note is sent only when there
// is somewhere to send it.
var requestMetaData = new RequestMetaData(endpoint, certificate, TimeSpan.FromSeconds(30), endpoint != null);
var serviceWrapper = new ServiceWrapper(new LoadOutMapper());
var result = commit
    ? serviceWrapper.CommitElectronicLoadoutNote(request, requestMetaData)
    : serviceWrapper.ValidateElectronicLoadoutNote(request, requestMetaData);

result.Errors.ForEach(error => Console.WriteLine($"error: {error}"));
Console.WriteLine(result.Errors.Count == 0 ? "no errors" : $"{result.Errors.Count} error(s)");
Console.WriteLine($"sent: {result.SerializedObjectThatWasSentToFenlaria}");
return result.Errors.Count == 0 ? 0 : 1;
