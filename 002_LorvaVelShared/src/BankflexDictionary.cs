// BankflexDictionary is the name some screens give BFDictionary<string, string> (one back-end
// row); the alias makes both names the same type.
global using BankflexDictionary = LorvaVel.Shared.BFDictionary<string, string>;
