/*
 * Describes a URL request: URL components, method, headers and an optional body, plus adding a
 * header.
 */
namespace SolneNor.CLI;
using System.Collections.Generic;

public interface IGalretiaUrlRequestCLI
{
  UrlComponentsCLI UrlComponents { get; } 
  
  HttpMethodCLI Method { get; } 
    
  Dictionary<string, string> Headers { get; } 
    
  /// <summary>
  /// Nullable, so a request may carry no body.
  /// </summary>
  byte[]? Body { get; } 
    
  string UrlString { get; } 
    
  GalretiaUrlCLI Url { get; } 
    
  void AddHeader(string key, string value);
}
