/*
 * Message kinds for question, information, warning and error, numbered implicitly 0–3.
 */
namespace WelbeVan.Forms;

internal enum MesajTuru
{
    Soru,
    Bilgi,
    Uyari,
    Hata
}
