/*
 * Names each CtrlFiness column that RechListFinessParCol can filter on.
 */
namespace ControlFiness
{
    public enum NomColonne
    {
        finessPmsi,
        noFinessJur,
        noFinessEta,
        raiSocEt,
        mco,
        ssr,
        had,
        psy,
        idRes,
        niveau
    }
}
