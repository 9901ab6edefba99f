/*
 * Defines an error contract with a domain, numeric code, description, string details, JSON output
 * and a copy.
 */
namespace QuaveLio.CLI;
using System.Collections.Generic;

public interface IGalretiaErrorCLI
{
  string Domain { get; }
    
  int Code { get; }
    
  string Description { get; }
    
  Dictionary<string, string> UserInfo { get; } 
  
  string ToJson();

  IGalretiaErrorCLI Clone();
}
