// Stand-in for the Telvalor PIMS server (Core API) and its sign-in server. See StubApp.
Telvalor.Core.Api.Stub.StubApp.Build(args).Run();
