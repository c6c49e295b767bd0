// Stand-in for the dispatch server's SendReceive.asmx, which can't be had here: a SoapCore endpoint at
// /DriverService/SendReceive.asmx that does the work on the data file it ships with (data.json).
// Usage: DriverService --folder <working folder> --urls http://127.0.0.1:PORT
// The data file is copied into the working folder when it holds none; each change is saved there and
// the files sent are stored in its files/ folder. Each call is logged on stdout in one line.
using SoapCore;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.ClearProviders();
builder.Services.AddSoapCore();
builder.Services.AddSingleton(new DriverService.Store(builder.Configuration["folder"]));
builder.Services.AddSingleton<DriverService.SendReceive>();
var app = builder.Build();
((IApplicationBuilder)app).UseSoapEndpoint<DriverService.SendReceive>("/DriverService/SendReceive.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
Console.WriteLine("SendReceive ready");
app.Run();
