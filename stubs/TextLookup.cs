// Stand-in for the hidden string table that the scripts read their text from. The real table is not
// here and is not decoded: each method returns its own name, so ah() returns "ah".
public static class TextLookup
{
    public static string ah() => "ah";
    public static string b() => "b";
    public static string c() => "c";
    public static string d() => "d";
    public static string e() => "e";
    public static string f() => "f";
    public static string g() => "g";
    public static string h() => "h";
    public static string i() => "i";
    public static string j() => "j";
    public static string k() => "k";
    public static string l() => "l";
    public static string m() => "m";
    public static string n() => "n";
    public static string o() => "o";
    public static string p() => "p";
    public static string q() => "q";
    public static string r() => "r";
    public static string s() => "s";
    public static string t() => "t";
    public static string u() => "u";
    public static string v() => "v";
    public static string w() => "w";
    public static string x() => "x";
    public static string y() => "y";
    public static string z() => "z";
    public static string ba() => "ba";
    public static string bb() => "bb";
    public static string bc() => "bc";
    public static string bd() => "bd";
    public static string be() => "be";
    public static string bf() => "bf";
    public static string bg() => "bg";
    public static string bh() => "bh";
    public static string bi() => "bi";
    public static string bj() => "bj";
    public static string bk() => "bk";
    public static string bl() => "bl";
    public static string bm() => "bm";
}
