namespace LorbeTor.KSeF.FA3 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TKodKraju", Namespace="http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    [System.ComponentModel.DescriptionAttribute("Słownik kodów krajów")]
    public enum TKodKraju {
        
        [System.Xml.Serialization.XmlEnumAttribute("AF")]
        [System.ComponentModel.DescriptionAttribute("AFGANISTAN")]
        Af,
        
        [System.Xml.Serialization.XmlEnumAttribute("AX")]
        [System.ComponentModel.DescriptionAttribute("ALAND ISLANDS")]
        Ax,
        
        [System.Xml.Serialization.XmlEnumAttribute("AL")]
        [System.ComponentModel.DescriptionAttribute("ALBANIA")]
        Al,
        
        [System.Xml.Serialization.XmlEnumAttribute("DZ")]
        [System.ComponentModel.DescriptionAttribute("ALGIERIA")]
        Dz,
        
        [System.Xml.Serialization.XmlEnumAttribute("AD")]
        [System.ComponentModel.DescriptionAttribute("ANDORA")]
        Ad,
        
        [System.Xml.Serialization.XmlEnumAttribute("AO")]
        [System.ComponentModel.DescriptionAttribute("ANGOLA")]
        Ao,
        
        [System.Xml.Serialization.XmlEnumAttribute("AI")]
        [System.ComponentModel.DescriptionAttribute("ANGUILLA")]
        Ai,
        
        [System.Xml.Serialization.XmlEnumAttribute("AQ")]
        [System.ComponentModel.DescriptionAttribute("ANTARKTYDA")]
        Aq,
        
        [System.Xml.Serialization.XmlEnumAttribute("AG")]
        [System.ComponentModel.DescriptionAttribute("ANTIGUA I BARBUDA")]
        Ag,
        
        [System.Xml.Serialization.XmlEnumAttribute("AN")]
        [System.ComponentModel.DescriptionAttribute("ANTYLE HOLENDERSKIE")]
        An,
        
        [System.Xml.Serialization.XmlEnumAttribute("SA")]
        [System.ComponentModel.DescriptionAttribute("ARABIA SAUDYJSKA")]
        Sa,
        
        [System.Xml.Serialization.XmlEnumAttribute("AR")]
        [System.ComponentModel.DescriptionAttribute("ARGENTYNA")]
        Ar,
        
        [System.Xml.Serialization.XmlEnumAttribute("AM")]
        [System.ComponentModel.DescriptionAttribute("ARMENIA")]
        Am,
        
        [System.Xml.Serialization.XmlEnumAttribute("AW")]
        [System.ComponentModel.DescriptionAttribute("ARUBA")]
        Aw,
        
        [System.Xml.Serialization.XmlEnumAttribute("AU")]
        [System.ComponentModel.DescriptionAttribute("AUSTRALIA")]
        Au,
        
        [System.Xml.Serialization.XmlEnumAttribute("AT")]
        [System.ComponentModel.DescriptionAttribute("AUSTRIA")]
        At,
        
        [System.Xml.Serialization.XmlEnumAttribute("AZ")]
        [System.ComponentModel.DescriptionAttribute("AZERBEJDŻAN")]
        Az,
        
        [System.Xml.Serialization.XmlEnumAttribute("BS")]
        [System.ComponentModel.DescriptionAttribute("BAHAMY")]
        Bs,
        
        [System.Xml.Serialization.XmlEnumAttribute("BH")]
        [System.ComponentModel.DescriptionAttribute("BAHRAJN")]
        Bh,
        
        [System.Xml.Serialization.XmlEnumAttribute("BD")]
        [System.ComponentModel.DescriptionAttribute("BANGLADESZ")]
        Bd,
        
        [System.Xml.Serialization.XmlEnumAttribute("BB")]
        [System.ComponentModel.DescriptionAttribute("BARBADOS")]
        Bb,
        
        [System.Xml.Serialization.XmlEnumAttribute("BE")]
        [System.ComponentModel.DescriptionAttribute("BELGIA")]
        Be,
        
        [System.Xml.Serialization.XmlEnumAttribute("BZ")]
        [System.ComponentModel.DescriptionAttribute("BELIZE")]
        Bz,
        
        [System.Xml.Serialization.XmlEnumAttribute("BJ")]
        [System.ComponentModel.DescriptionAttribute("BENIN")]
        Bj,
        
        [System.Xml.Serialization.XmlEnumAttribute("BM")]
        [System.ComponentModel.DescriptionAttribute("BERMUDY")]
        Bm,
        
        [System.Xml.Serialization.XmlEnumAttribute("BT")]
        [System.ComponentModel.DescriptionAttribute("BHUTAN")]
        Bt,
        
        [System.Xml.Serialization.XmlEnumAttribute("BY")]
        [System.ComponentModel.DescriptionAttribute("BIAŁORUŚ")]
        By,
        
        [System.Xml.Serialization.XmlEnumAttribute("BO")]
        [System.ComponentModel.DescriptionAttribute("BOLIWIA")]
        Bo,
        
        [System.Xml.Serialization.XmlEnumAttribute("BQ")]
        [System.ComponentModel.DescriptionAttribute("BONAIRE, SINT EUSTATIUS I SABA")]
        Bq,
        
        [System.Xml.Serialization.XmlEnumAttribute("BA")]
        [System.ComponentModel.DescriptionAttribute("BOŚNIA I HERCEGOWINA")]
        Ba,
        
        [System.Xml.Serialization.XmlEnumAttribute("BW")]
        [System.ComponentModel.DescriptionAttribute("BOTSWANA")]
        Bw,
        
        [System.Xml.Serialization.XmlEnumAttribute("BR")]
        [System.ComponentModel.DescriptionAttribute("BRAZYLIA")]
        Br,
        
        [System.Xml.Serialization.XmlEnumAttribute("BN")]
        [System.ComponentModel.DescriptionAttribute("BRUNEI DARUSSALAM")]
        Bn,
        
        [System.Xml.Serialization.XmlEnumAttribute("IO")]
        [System.ComponentModel.DescriptionAttribute("BRYTYJSKIE TERYTORIUM OCEANU INDYJSKIEGO")]
        Io,
        
        [System.Xml.Serialization.XmlEnumAttribute("BG")]
        [System.ComponentModel.DescriptionAttribute("BUŁGARIA")]
        Bg,
        
        [System.Xml.Serialization.XmlEnumAttribute("BF")]
        [System.ComponentModel.DescriptionAttribute("BURKINA FASO")]
        Bf,
        
        [System.Xml.Serialization.XmlEnumAttribute("BI")]
        [System.ComponentModel.DescriptionAttribute("BURUNDI")]
        Bi,
        
        [System.Xml.Serialization.XmlEnumAttribute("XC")]
        [System.ComponentModel.DescriptionAttribute("CEUTA")]
        Xc,
        
        [System.Xml.Serialization.XmlEnumAttribute("CL")]
        [System.ComponentModel.DescriptionAttribute("CHILE")]
        Cl,
        
        [System.Xml.Serialization.XmlEnumAttribute("CN")]
        [System.ComponentModel.DescriptionAttribute("CHINY")]
        Cn,
        
        [System.Xml.Serialization.XmlEnumAttribute("HR")]
        [System.ComponentModel.DescriptionAttribute("CHORWACJA")]
        Hr,
        
        [System.Xml.Serialization.XmlEnumAttribute("CW")]
        [System.ComponentModel.DescriptionAttribute("CURAÇAO")]
        Cw,
        
        [System.Xml.Serialization.XmlEnumAttribute("CY")]
        [System.ComponentModel.DescriptionAttribute("CYPR")]
        Cy,
        
        [System.Xml.Serialization.XmlEnumAttribute("TD")]
        [System.ComponentModel.DescriptionAttribute("CZAD")]
        Td,
        
        [System.Xml.Serialization.XmlEnumAttribute("ME")]
        [System.ComponentModel.DescriptionAttribute("CZARNOGÓRA")]
        Me,
        
        [System.Xml.Serialization.XmlEnumAttribute("DK")]
        [System.ComponentModel.DescriptionAttribute("DANIA")]
        Dk,
        
        [System.Xml.Serialization.XmlEnumAttribute("DM")]
        [System.ComponentModel.DescriptionAttribute("DOMINIKA")]
        Dm,
        
        [System.Xml.Serialization.XmlEnumAttribute("DO")]
        [System.ComponentModel.DescriptionAttribute("DOMINIKANA")]
        Do,
        
        [System.Xml.Serialization.XmlEnumAttribute("DJ")]
        [System.ComponentModel.DescriptionAttribute("DŻIBUTI")]
        Dj,
        
        [System.Xml.Serialization.XmlEnumAttribute("EG")]
        [System.ComponentModel.DescriptionAttribute("EGIPT")]
        Eg,
        
        [System.Xml.Serialization.XmlEnumAttribute("EC")]
        [System.ComponentModel.DescriptionAttribute("EKWADOR")]
        Ec,
        
        [System.Xml.Serialization.XmlEnumAttribute("ER")]
        [System.ComponentModel.DescriptionAttribute("ERYTREA")]
        Er,
        
        [System.Xml.Serialization.XmlEnumAttribute("EE")]
        [System.ComponentModel.DescriptionAttribute("ESTONIA")]
        Ee,
        
        [System.Xml.Serialization.XmlEnumAttribute("ET")]
        [System.ComponentModel.DescriptionAttribute("ETIOPIA")]
        Et,
        
        [System.Xml.Serialization.XmlEnumAttribute("FK")]
        [System.ComponentModel.DescriptionAttribute("FALKLANDY")]
        Fk,
        
        [System.Xml.Serialization.XmlEnumAttribute("FJ")]
        [System.ComponentModel.DescriptionAttribute("FIDŻI REPUBLIKA")]
        Fj,
        
        [System.Xml.Serialization.XmlEnumAttribute("PH")]
        [System.ComponentModel.DescriptionAttribute("FILIPINY")]
        Ph,
        
        [System.Xml.Serialization.XmlEnumAttribute("FI")]
        [System.ComponentModel.DescriptionAttribute("FINLANDIA")]
        Fi,
        
        [System.Xml.Serialization.XmlEnumAttribute("FR")]
        [System.ComponentModel.DescriptionAttribute("FRANCJA")]
        Fr,
        
        [System.Xml.Serialization.XmlEnumAttribute("TF")]
        [System.ComponentModel.DescriptionAttribute("FRANCUSKIE TERYTORIUM POŁUDNIOWE")]
        Tf,
        
        [System.Xml.Serialization.XmlEnumAttribute("GA")]
        [System.ComponentModel.DescriptionAttribute("GABON")]
        Ga,
        
        [System.Xml.Serialization.XmlEnumAttribute("GM")]
        [System.ComponentModel.DescriptionAttribute("GAMBIA")]
        Gm,
        
        [System.Xml.Serialization.XmlEnumAttribute("GH")]
        [System.ComponentModel.DescriptionAttribute("GHANA")]
        Gh,
        
        [System.Xml.Serialization.XmlEnumAttribute("GI")]
        [System.ComponentModel.DescriptionAttribute("GIBRALTAR")]
        Gi,
        
        [System.Xml.Serialization.XmlEnumAttribute("GR")]
        [System.ComponentModel.DescriptionAttribute("GRECJA")]
        Gr,
        
        [System.Xml.Serialization.XmlEnumAttribute("GD")]
        [System.ComponentModel.DescriptionAttribute("GRENADA")]
        Gd,
        
        [System.Xml.Serialization.XmlEnumAttribute("GL")]
        [System.ComponentModel.DescriptionAttribute("GRENLANDIA")]
        Gl,
        
        [System.Xml.Serialization.XmlEnumAttribute("GE")]
        [System.ComponentModel.DescriptionAttribute("GRUZJA")]
        Ge,
        
        [System.Xml.Serialization.XmlEnumAttribute("GU")]
        [System.ComponentModel.DescriptionAttribute("GUAM")]
        Gu,
        
        [System.Xml.Serialization.XmlEnumAttribute("GG")]
        [System.ComponentModel.DescriptionAttribute("GUERNSEY")]
        Gg,
        
        [System.Xml.Serialization.XmlEnumAttribute("GY")]
        [System.ComponentModel.DescriptionAttribute("GUJANA")]
        Gy,
        
        [System.Xml.Serialization.XmlEnumAttribute("GF")]
        [System.ComponentModel.DescriptionAttribute("GUJANA FRANCUSKA")]
        Gf,
        
        [System.Xml.Serialization.XmlEnumAttribute("GP")]
        [System.ComponentModel.DescriptionAttribute("GWADELUPA")]
        Gp,
        
        [System.Xml.Serialization.XmlEnumAttribute("GT")]
        [System.ComponentModel.DescriptionAttribute("GWATEMALA")]
        Gt,
        
        [System.Xml.Serialization.XmlEnumAttribute("GN")]
        [System.ComponentModel.DescriptionAttribute("GWINEA")]
        Gn,
        
        [System.Xml.Serialization.XmlEnumAttribute("GQ")]
        [System.ComponentModel.DescriptionAttribute("GWINEA RÓWNIKOWA")]
        Gq,
        
        [System.Xml.Serialization.XmlEnumAttribute("GW")]
        [System.ComponentModel.DescriptionAttribute("GWINEA-BISSAU")]
        Gw,
        
        [System.Xml.Serialization.XmlEnumAttribute("HT")]
        [System.ComponentModel.DescriptionAttribute("HAITI")]
        Ht,
        
        [System.Xml.Serialization.XmlEnumAttribute("ES")]
        [System.ComponentModel.DescriptionAttribute("HISZPANIA")]
        Es,
        
        [System.Xml.Serialization.XmlEnumAttribute("HN")]
        [System.ComponentModel.DescriptionAttribute("HONDURAS")]
        Hn,
        
        [System.Xml.Serialization.XmlEnumAttribute("HK")]
        [System.ComponentModel.DescriptionAttribute("HONGKONG")]
        Hk,
        
        [System.Xml.Serialization.XmlEnumAttribute("IN")]
        [System.ComponentModel.DescriptionAttribute("INDIE")]
        In,
        
        [System.Xml.Serialization.XmlEnumAttribute("ID")]
        [System.ComponentModel.DescriptionAttribute("INDONEZJA")]
        Id,
        
        [System.Xml.Serialization.XmlEnumAttribute("IQ")]
        [System.ComponentModel.DescriptionAttribute("IRAK")]
        Iq,
        
        [System.Xml.Serialization.XmlEnumAttribute("IR")]
        [System.ComponentModel.DescriptionAttribute("IRAN")]
        Ir,
        
        [System.Xml.Serialization.XmlEnumAttribute("IE")]
        [System.ComponentModel.DescriptionAttribute("IRLANDIA")]
        Ie,
        
        [System.Xml.Serialization.XmlEnumAttribute("IS")]
        [System.ComponentModel.DescriptionAttribute("ISLANDIA")]
        Is,
        
        [System.Xml.Serialization.XmlEnumAttribute("IL")]
        [System.ComponentModel.DescriptionAttribute("IZRAEL")]
        Il,
        
        [System.Xml.Serialization.XmlEnumAttribute("JM")]
        [System.ComponentModel.DescriptionAttribute("JAMAJKA")]
        Jm,
        
        [System.Xml.Serialization.XmlEnumAttribute("JP")]
        [System.ComponentModel.DescriptionAttribute("JAPONIA")]
        Jp,
        
        [System.Xml.Serialization.XmlEnumAttribute("YE")]
        [System.ComponentModel.DescriptionAttribute("JEMEN")]
        Ye,
        
        [System.Xml.Serialization.XmlEnumAttribute("JE")]
        [System.ComponentModel.DescriptionAttribute("JERSEY")]
        Je,
        
        [System.Xml.Serialization.XmlEnumAttribute("JO")]
        [System.ComponentModel.DescriptionAttribute("JORDANIA")]
        Jo,
        
        [System.Xml.Serialization.XmlEnumAttribute("KY")]
        [System.ComponentModel.DescriptionAttribute("KAJMANY")]
        Ky,
        
        [System.Xml.Serialization.XmlEnumAttribute("KH")]
        [System.ComponentModel.DescriptionAttribute("KAMBODŻA")]
        Kh,
        
        [System.Xml.Serialization.XmlEnumAttribute("CM")]
        [System.ComponentModel.DescriptionAttribute("KAMERUN")]
        Cm,
        
        [System.Xml.Serialization.XmlEnumAttribute("CA")]
        [System.ComponentModel.DescriptionAttribute("KANADA")]
        Ca,
        
        [System.Xml.Serialization.XmlEnumAttribute("QA")]
        [System.ComponentModel.DescriptionAttribute("KATAR")]
        Qa,
        
        [System.Xml.Serialization.XmlEnumAttribute("KZ")]
        [System.ComponentModel.DescriptionAttribute("KAZACHSTAN")]
        Kz,
        
        [System.Xml.Serialization.XmlEnumAttribute("KE")]
        [System.ComponentModel.DescriptionAttribute("KENIA")]
        Ke,
        
        [System.Xml.Serialization.XmlEnumAttribute("KG")]
        [System.ComponentModel.DescriptionAttribute("KIRGISTAN")]
        Kg,
        
        [System.Xml.Serialization.XmlEnumAttribute("KI")]
        [System.ComponentModel.DescriptionAttribute("KIRIBATI")]
        Ki,
        
        [System.Xml.Serialization.XmlEnumAttribute("CO")]
        [System.ComponentModel.DescriptionAttribute("KOLUMBIA")]
        Co,
        
        [System.Xml.Serialization.XmlEnumAttribute("KM")]
        [System.ComponentModel.DescriptionAttribute("KOMORY")]
        Km,
        
        [System.Xml.Serialization.XmlEnumAttribute("CG")]
        [System.ComponentModel.DescriptionAttribute("KONGO")]
        Cg,
        
        [System.Xml.Serialization.XmlEnumAttribute("CD")]
        [System.ComponentModel.DescriptionAttribute("KONGO, REPUBLIKA DEMOKRATYCZNA")]
        Cd,
        
        [System.Xml.Serialization.XmlEnumAttribute("KP")]
        [System.ComponentModel.DescriptionAttribute("KOREAŃSKA REPUBLIKA LUDOWO-DEMOKRATYCZNA")]
        Kp,
        
        [System.Xml.Serialization.XmlEnumAttribute("XK")]
        [System.ComponentModel.DescriptionAttribute("KOSOWO")]
        Xk,
        
        [System.Xml.Serialization.XmlEnumAttribute("CR")]
        [System.ComponentModel.DescriptionAttribute("KOSTARYKA")]
        Cr,
        
        [System.Xml.Serialization.XmlEnumAttribute("CU")]
        [System.ComponentModel.DescriptionAttribute("KUBA")]
        Cu,
        
        [System.Xml.Serialization.XmlEnumAttribute("KW")]
        [System.ComponentModel.DescriptionAttribute("KUWEJT")]
        Kw,
        
        [System.Xml.Serialization.XmlEnumAttribute("LA")]
        [System.ComponentModel.DescriptionAttribute("LAOS")]
        La,
        
        [System.Xml.Serialization.XmlEnumAttribute("LS")]
        [System.ComponentModel.DescriptionAttribute("LESOTHO")]
        Ls,
        
        [System.Xml.Serialization.XmlEnumAttribute("LB")]
        [System.ComponentModel.DescriptionAttribute("LIBAN")]
        Lb,
        
        [System.Xml.Serialization.XmlEnumAttribute("LR")]
        [System.ComponentModel.DescriptionAttribute("LIBERIA")]
        Lr,
        
        [System.Xml.Serialization.XmlEnumAttribute("LY")]
        [System.ComponentModel.DescriptionAttribute("LIBIA")]
        Ly,
        
        [System.Xml.Serialization.XmlEnumAttribute("LI")]
        [System.ComponentModel.DescriptionAttribute("LIECHTENSTEIN")]
        Li,
        
        [System.Xml.Serialization.XmlEnumAttribute("LT")]
        [System.ComponentModel.DescriptionAttribute("LITWA")]
        Lt,
        
        [System.Xml.Serialization.XmlEnumAttribute("LV")]
        [System.ComponentModel.DescriptionAttribute("ŁOTWA")]
        Lv,
        
        [System.Xml.Serialization.XmlEnumAttribute("LU")]
        [System.ComponentModel.DescriptionAttribute("LUKSEMBURG")]
        Lu,
        
        [System.Xml.Serialization.XmlEnumAttribute("MK")]
        [System.ComponentModel.DescriptionAttribute("MACEDONIA")]
        Mk,
        
        [System.Xml.Serialization.XmlEnumAttribute("MG")]
        [System.ComponentModel.DescriptionAttribute("MADAGASKAR")]
        Mg,
        
        [System.Xml.Serialization.XmlEnumAttribute("YT")]
        [System.ComponentModel.DescriptionAttribute("MAJOTTA")]
        Yt,
        
        [System.Xml.Serialization.XmlEnumAttribute("MO")]
        [System.ComponentModel.DescriptionAttribute("MAKAU")]
        Mo,
        
        [System.Xml.Serialization.XmlEnumAttribute("MW")]
        [System.ComponentModel.DescriptionAttribute("MALAWI")]
        Mw,
        
        [System.Xml.Serialization.XmlEnumAttribute("MV")]
        [System.ComponentModel.DescriptionAttribute("MALEDIWY")]
        Mv,
        
        [System.Xml.Serialization.XmlEnumAttribute("MY")]
        [System.ComponentModel.DescriptionAttribute("MALEZJA")]
        My,
        
        [System.Xml.Serialization.XmlEnumAttribute("ML")]
        [System.ComponentModel.DescriptionAttribute("MALI")]
        Ml,
        
        [System.Xml.Serialization.XmlEnumAttribute("MT")]
        [System.ComponentModel.DescriptionAttribute("MALTA")]
        Mt,
        
        [System.Xml.Serialization.XmlEnumAttribute("MP")]
        [System.ComponentModel.DescriptionAttribute("MARIANY PÓŁNOCNE")]
        Mp,
        
        [System.Xml.Serialization.XmlEnumAttribute("MA")]
        [System.ComponentModel.DescriptionAttribute("MAROKO")]
        Ma,
        
        [System.Xml.Serialization.XmlEnumAttribute("MQ")]
        [System.ComponentModel.DescriptionAttribute("MARTYNIKA")]
        Mq,
        
        [System.Xml.Serialization.XmlEnumAttribute("MR")]
        [System.ComponentModel.DescriptionAttribute("MAURETANIA")]
        Mr,
        
        [System.Xml.Serialization.XmlEnumAttribute("MU")]
        [System.ComponentModel.DescriptionAttribute("MAURITIUS")]
        Mu,
        
        [System.Xml.Serialization.XmlEnumAttribute("MX")]
        [System.ComponentModel.DescriptionAttribute("MEKSYK")]
        Mx,
        
        [System.Xml.Serialization.XmlEnumAttribute("XL")]
        [System.ComponentModel.DescriptionAttribute("MELILLA")]
        Xl,
        
        [System.Xml.Serialization.XmlEnumAttribute("FM")]
        [System.ComponentModel.DescriptionAttribute("MIKRONEZJA")]
        Fm,
        
        [System.Xml.Serialization.XmlEnumAttribute("UM")]
        [System.ComponentModel.DescriptionAttribute("MINOR")]
        Um,
        
        [System.Xml.Serialization.XmlEnumAttribute("MD")]
        [System.ComponentModel.DescriptionAttribute("MOŁDOWA")]
        Md,
        
        [System.Xml.Serialization.XmlEnumAttribute("MC")]
        [System.ComponentModel.DescriptionAttribute("MONAKO")]
        Mc,
        
        [System.Xml.Serialization.XmlEnumAttribute("MN")]
        [System.ComponentModel.DescriptionAttribute("MONGOLIA")]
        Mn,
        
        [System.Xml.Serialization.XmlEnumAttribute("MS")]
        [System.ComponentModel.DescriptionAttribute("MONTSERRAT")]
        Ms,
        
        [System.Xml.Serialization.XmlEnumAttribute("MZ")]
        [System.ComponentModel.DescriptionAttribute("MOZAMBIK")]
        Mz,
        
        [System.Xml.Serialization.XmlEnumAttribute("MM")]
        [System.ComponentModel.DescriptionAttribute("MYANMAR (BURMA)")]
        Mm,
        
        [System.Xml.Serialization.XmlEnumAttribute("NA")]
        [System.ComponentModel.DescriptionAttribute("NAMIBIA")]
        Na,
        
        [System.Xml.Serialization.XmlEnumAttribute("NR")]
        [System.ComponentModel.DescriptionAttribute("NAURU")]
        Nr,
        
        [System.Xml.Serialization.XmlEnumAttribute("NP")]
        [System.ComponentModel.DescriptionAttribute("NEPAL")]
        Np,
        
        [System.Xml.Serialization.XmlEnumAttribute("NL")]
        [System.ComponentModel.DescriptionAttribute("NIDERLANDY (HOLANDIA)")]
        Nl,
        
        [System.Xml.Serialization.XmlEnumAttribute("DE")]
        [System.ComponentModel.DescriptionAttribute("NIEMCY")]
        De,
        
        [System.Xml.Serialization.XmlEnumAttribute("NE")]
        [System.ComponentModel.DescriptionAttribute("NIGER")]
        Ne,
        
        [System.Xml.Serialization.XmlEnumAttribute("NG")]
        [System.ComponentModel.DescriptionAttribute("NIGERIA")]
        Ng,
        
        [System.Xml.Serialization.XmlEnumAttribute("NI")]
        [System.ComponentModel.DescriptionAttribute("NIKARAGUA")]
        Ni,
        
        [System.Xml.Serialization.XmlEnumAttribute("NU")]
        [System.ComponentModel.DescriptionAttribute("NIUE")]
        Nu,
        
        [System.Xml.Serialization.XmlEnumAttribute("NF")]
        [System.ComponentModel.DescriptionAttribute("NORFOLK")]
        Nf,
        
        [System.Xml.Serialization.XmlEnumAttribute("NO")]
        [System.ComponentModel.DescriptionAttribute("NORWEGIA")]
        No,
        
        [System.Xml.Serialization.XmlEnumAttribute("NC")]
        [System.ComponentModel.DescriptionAttribute("NOWA KALEDONIA")]
        Nc,
        
        [System.Xml.Serialization.XmlEnumAttribute("NZ")]
        [System.ComponentModel.DescriptionAttribute("NOWA ZELANDIA")]
        Nz,
        
        [System.Xml.Serialization.XmlEnumAttribute("PS")]
        [System.ComponentModel.DescriptionAttribute("OKUPOWANE TERYTORIUM PALESTYNY")]
        Ps,
        
        [System.Xml.Serialization.XmlEnumAttribute("OM")]
        [System.ComponentModel.DescriptionAttribute("OMAN")]
        Om,
        
        [System.Xml.Serialization.XmlEnumAttribute("PK")]
        [System.ComponentModel.DescriptionAttribute("PAKISTAN")]
        Pk,
        
        [System.Xml.Serialization.XmlEnumAttribute("PW")]
        [System.ComponentModel.DescriptionAttribute("PALAU")]
        Pw,
        
        [System.Xml.Serialization.XmlEnumAttribute("PA")]
        [System.ComponentModel.DescriptionAttribute("PANAMA")]
        Pa,
        
        [System.Xml.Serialization.XmlEnumAttribute("PG")]
        [System.ComponentModel.DescriptionAttribute("PAPUA NOWA GWINEA")]
        Pg,
        
        [System.Xml.Serialization.XmlEnumAttribute("PY")]
        [System.ComponentModel.DescriptionAttribute("PARAGWAJ")]
        Py,
        
        [System.Xml.Serialization.XmlEnumAttribute("PE")]
        [System.ComponentModel.DescriptionAttribute("PERU")]
        Pe,
        
        [System.Xml.Serialization.XmlEnumAttribute("PN")]
        [System.ComponentModel.DescriptionAttribute("PITCAIRN")]
        Pn,
        
        [System.Xml.Serialization.XmlEnumAttribute("PF")]
        [System.ComponentModel.DescriptionAttribute("POLINEZJA FRANCUSKA")]
        Pf,
        
        [System.Xml.Serialization.XmlEnumAttribute("PL")]
        [System.ComponentModel.DescriptionAttribute("POLSKA")]
        Pl,
        
        [System.Xml.Serialization.XmlEnumAttribute("GS")]
        [System.ComponentModel.DescriptionAttribute("POŁUDNIOWA GEORGIA I POŁUD.WYSPY SANDWICH")]
        Gs,
        
        [System.Xml.Serialization.XmlEnumAttribute("PT")]
        [System.ComponentModel.DescriptionAttribute("PORTUGALIA")]
        Pt,
        
        [System.Xml.Serialization.XmlEnumAttribute("PR")]
        [System.ComponentModel.DescriptionAttribute("PORTORYKO")]
        Pr,
        
        [System.Xml.Serialization.XmlEnumAttribute("CF")]
        [System.ComponentModel.DescriptionAttribute("REP.ŚRODKOWOAFRYKAŃSKA")]
        Cf,
        
        [System.Xml.Serialization.XmlEnumAttribute("CZ")]
        [System.ComponentModel.DescriptionAttribute("REPUBLIKA CZESKA")]
        Cz,
        
        [System.Xml.Serialization.XmlEnumAttribute("KR")]
        [System.ComponentModel.DescriptionAttribute("REPUBLIKA KOREI")]
        Kr,
        
        [System.Xml.Serialization.XmlEnumAttribute("ZA")]
        [System.ComponentModel.DescriptionAttribute("REPUBLIKA POŁUDNIOWEJ AFRYKI")]
        Za,
        
        [System.Xml.Serialization.XmlEnumAttribute("RE")]
        [System.ComponentModel.DescriptionAttribute("REUNION")]
        Re,
        
        [System.Xml.Serialization.XmlEnumAttribute("RU")]
        [System.ComponentModel.DescriptionAttribute("ROSJA")]
        Ru,
        
        [System.Xml.Serialization.XmlEnumAttribute("RO")]
        [System.ComponentModel.DescriptionAttribute("RUMUNIA")]
        Ro,
        
        [System.Xml.Serialization.XmlEnumAttribute("RW")]
        [System.ComponentModel.DescriptionAttribute("RWANDA")]
        Rw,
        
        [System.Xml.Serialization.XmlEnumAttribute("EH")]
        [System.ComponentModel.DescriptionAttribute("SAHARA ZACHODNIA")]
        Eh,
        
        [System.Xml.Serialization.XmlEnumAttribute("BL")]
        [System.ComponentModel.DescriptionAttribute("SAINT BARTHELEMY")]
        Bl,
        
        [System.Xml.Serialization.XmlEnumAttribute("KN")]
        [System.ComponentModel.DescriptionAttribute("SAINT KITTS I NEVIS")]
        Kn,
        
        [System.Xml.Serialization.XmlEnumAttribute("LC")]
        [System.ComponentModel.DescriptionAttribute("SAINT LUCIA")]
        Lc,
        
        [System.Xml.Serialization.XmlEnumAttribute("MF")]
        [System.ComponentModel.DescriptionAttribute("SAINT MARTIN")]
        Mf,
        
        [System.Xml.Serialization.XmlEnumAttribute("VC")]
        [System.ComponentModel.DescriptionAttribute("SAINT VINCENT I GRENADYNY")]
        Vc,
        
        [System.Xml.Serialization.XmlEnumAttribute("SV")]
        [System.ComponentModel.DescriptionAttribute("SALWADOR")]
        Sv,
        
        [System.Xml.Serialization.XmlEnumAttribute("WS")]
        [System.ComponentModel.DescriptionAttribute("SAMOA")]
        Ws,
        
        [System.Xml.Serialization.XmlEnumAttribute("AS")]
        [System.ComponentModel.DescriptionAttribute("SAMOA AMERYKAŃSKIE")]
        As,
        
        [System.Xml.Serialization.XmlEnumAttribute("SM")]
        [System.ComponentModel.DescriptionAttribute("SAN MARINO")]
        Sm,
        
        [System.Xml.Serialization.XmlEnumAttribute("SN")]
        [System.ComponentModel.DescriptionAttribute("SENEGAL")]
        Sn,
        
        [System.Xml.Serialization.XmlEnumAttribute("RS")]
        [System.ComponentModel.DescriptionAttribute("SERBIA")]
        Rs,
        
        [System.Xml.Serialization.XmlEnumAttribute("SC")]
        [System.ComponentModel.DescriptionAttribute("SESZELE")]
        Sc,
        
        [System.Xml.Serialization.XmlEnumAttribute("SL")]
        [System.ComponentModel.DescriptionAttribute("SIERRA LEONE")]
        Sl,
        
        [System.Xml.Serialization.XmlEnumAttribute("SG")]
        [System.ComponentModel.DescriptionAttribute("SINGAPUR")]
        Sg,
        
        [System.Xml.Serialization.XmlEnumAttribute("SK")]
        [System.ComponentModel.DescriptionAttribute("SŁOWACJA")]
        Sk,
        
        [System.Xml.Serialization.XmlEnumAttribute("SI")]
        [System.ComponentModel.DescriptionAttribute("SŁOWENIA")]
        Si,
        
        [System.Xml.Serialization.XmlEnumAttribute("SO")]
        [System.ComponentModel.DescriptionAttribute("SOMALIA")]
        So,
        
        [System.Xml.Serialization.XmlEnumAttribute("LK")]
        [System.ComponentModel.DescriptionAttribute("SRI LANKA")]
        Lk,
        
        [System.Xml.Serialization.XmlEnumAttribute("PM")]
        [System.ComponentModel.DescriptionAttribute("SAINT PIERRE I MIQUELON")]
        Pm,
        
        [System.Xml.Serialization.XmlEnumAttribute("US")]
        [System.ComponentModel.DescriptionAttribute("STANY ZJEDNOCZONE AMERYKI")]
        Us,
        
        [System.Xml.Serialization.XmlEnumAttribute("SZ")]
        [System.ComponentModel.DescriptionAttribute("SUAZI")]
        Sz,
        
        [System.Xml.Serialization.XmlEnumAttribute("SD")]
        [System.ComponentModel.DescriptionAttribute("SUDAN")]
        Sd,
        
        [System.Xml.Serialization.XmlEnumAttribute("SS")]
        [System.ComponentModel.DescriptionAttribute("SUDAN POŁUDNIOWY")]
        Ss,
        
        [System.Xml.Serialization.XmlEnumAttribute("SR")]
        [System.ComponentModel.DescriptionAttribute("SURINAM")]
        Sr,
        
        [System.Xml.Serialization.XmlEnumAttribute("SJ")]
        [System.ComponentModel.DescriptionAttribute("SVALBARD I JAN MAYEN")]
        Sj,
        
        [System.Xml.Serialization.XmlEnumAttribute("SH")]
        [System.ComponentModel.DescriptionAttribute("ŚWIĘTA HELENA")]
        Sh,
        
        [System.Xml.Serialization.XmlEnumAttribute("SY")]
        [System.ComponentModel.DescriptionAttribute("SYRIA")]
        Sy,
        
        [System.Xml.Serialization.XmlEnumAttribute("CH")]
        [System.ComponentModel.DescriptionAttribute("SZWAJCARIA")]
        Ch,
        
        [System.Xml.Serialization.XmlEnumAttribute("SE")]
        [System.ComponentModel.DescriptionAttribute("SZWECJA")]
        Se,
        
        [System.Xml.Serialization.XmlEnumAttribute("TJ")]
        [System.ComponentModel.DescriptionAttribute("TADŻYKISTAN")]
        Tj,
        
        [System.Xml.Serialization.XmlEnumAttribute("TH")]
        [System.ComponentModel.DescriptionAttribute("TAJLANDIA")]
        Th,
        
        [System.Xml.Serialization.XmlEnumAttribute("TW")]
        [System.ComponentModel.DescriptionAttribute("TAJWAN")]
        Tw,
        
        [System.Xml.Serialization.XmlEnumAttribute("TZ")]
        [System.ComponentModel.DescriptionAttribute("TANZANIA")]
        Tz,
        
        [System.Xml.Serialization.XmlEnumAttribute("TG")]
        [System.ComponentModel.DescriptionAttribute("TOGO")]
        Tg,
        
        [System.Xml.Serialization.XmlEnumAttribute("TK")]
        [System.ComponentModel.DescriptionAttribute("TOKELAU")]
        Tk,
        
        [System.Xml.Serialization.XmlEnumAttribute("TO")]
        [System.ComponentModel.DescriptionAttribute("TONGA")]
        To,
        
        [System.Xml.Serialization.XmlEnumAttribute("TT")]
        [System.ComponentModel.DescriptionAttribute("TRYNIDAD I TOBAGO")]
        Tt,
        
        [System.Xml.Serialization.XmlEnumAttribute("TN")]
        [System.ComponentModel.DescriptionAttribute("TUNEZJA")]
        Tn,
        
        [System.Xml.Serialization.XmlEnumAttribute("TR")]
        [System.ComponentModel.DescriptionAttribute("TURCJA")]
        Tr,
        
        [System.Xml.Serialization.XmlEnumAttribute("TM")]
        [System.ComponentModel.DescriptionAttribute("TURKMENISTAN")]
        Tm,
        
        [System.Xml.Serialization.XmlEnumAttribute("TV")]
        [System.ComponentModel.DescriptionAttribute("TUVALU")]
        Tv,
        
        [System.Xml.Serialization.XmlEnumAttribute("UG")]
        [System.ComponentModel.DescriptionAttribute("UGANDA")]
        Ug,
        
        [System.Xml.Serialization.XmlEnumAttribute("UA")]
        [System.ComponentModel.DescriptionAttribute("UKRAINA")]
        Ua,
        
        [System.Xml.Serialization.XmlEnumAttribute("UY")]
        [System.ComponentModel.DescriptionAttribute("URUGWAJ")]
        Uy,
        
        [System.Xml.Serialization.XmlEnumAttribute("UZ")]
        [System.ComponentModel.DescriptionAttribute("UZBEKISTAN")]
        Uz,
        
        [System.Xml.Serialization.XmlEnumAttribute("VU")]
        [System.ComponentModel.DescriptionAttribute("VANUATU")]
        Vu,
        
        [System.Xml.Serialization.XmlEnumAttribute("WF")]
        [System.ComponentModel.DescriptionAttribute("WALLIS I FUTUNA")]
        Wf,
        
        [System.Xml.Serialization.XmlEnumAttribute("VA")]
        [System.ComponentModel.DescriptionAttribute("WATYKAN")]
        Va,
        
        [System.Xml.Serialization.XmlEnumAttribute("HU")]
        [System.ComponentModel.DescriptionAttribute("WĘGRY")]
        Hu,
        
        [System.Xml.Serialization.XmlEnumAttribute("VE")]
        [System.ComponentModel.DescriptionAttribute("WENEZUELA")]
        Ve,
        
        [System.Xml.Serialization.XmlEnumAttribute("GB")]
        [System.ComponentModel.DescriptionAttribute("WIELKA BRYTANIA")]
        Gb,
        
        [System.Xml.Serialization.XmlEnumAttribute("VN")]
        [System.ComponentModel.DescriptionAttribute("WIETNAM")]
        Vn,
        
        [System.Xml.Serialization.XmlEnumAttribute("IT")]
        [System.ComponentModel.DescriptionAttribute("WŁOCHY")]
        It,
        
        [System.Xml.Serialization.XmlEnumAttribute("TL")]
        [System.ComponentModel.DescriptionAttribute("WSCHODNI TIMOR")]
        Tl,
        
        [System.Xml.Serialization.XmlEnumAttribute("CI")]
        [System.ComponentModel.DescriptionAttribute("WYBRZEŻE KOŚCI SŁONIOWEJ")]
        Ci,
        
        [System.Xml.Serialization.XmlEnumAttribute("BV")]
        [System.ComponentModel.DescriptionAttribute("WYSPA BOUVETA")]
        Bv,
        
        [System.Xml.Serialization.XmlEnumAttribute("CX")]
        [System.ComponentModel.DescriptionAttribute("WYSPA BOŻEGO NARODZENIA")]
        Cx,
        
        [System.Xml.Serialization.XmlEnumAttribute("IM")]
        [System.ComponentModel.DescriptionAttribute("WYSPA MAN")]
        Im,
        
        [System.Xml.Serialization.XmlEnumAttribute("SX")]
        [System.ComponentModel.DescriptionAttribute("WYSPA SINT MAARTEN (CZĘŚĆ HOLENDERSKA WYSPY)")]
        Sx,
        
        [System.Xml.Serialization.XmlEnumAttribute("CK")]
        [System.ComponentModel.DescriptionAttribute("WYSPY COOKA")]
        Ck,
        
        [System.Xml.Serialization.XmlEnumAttribute("VI")]
        [System.ComponentModel.DescriptionAttribute("WYSPY DZIEWICZE-USA")]
        Vi,
        
        [System.Xml.Serialization.XmlEnumAttribute("VG")]
        [System.ComponentModel.DescriptionAttribute("WYSPY DZIEWICZE-W.B.")]
        Vg,
        
        [System.Xml.Serialization.XmlEnumAttribute("HM")]
        [System.ComponentModel.DescriptionAttribute("WYSPY HEARD I MCDONALD")]
        Hm,
        
        [System.Xml.Serialization.XmlEnumAttribute("CC")]
        [System.ComponentModel.DescriptionAttribute("WYSPY KOKOSOWE (KEELINGA)")]
        Cc,
        
        [System.Xml.Serialization.XmlEnumAttribute("MH")]
        [System.ComponentModel.DescriptionAttribute("WYSPY MARSHALLA")]
        Mh,
        
        [System.Xml.Serialization.XmlEnumAttribute("FO")]
        [System.ComponentModel.DescriptionAttribute("WYSPY OWCZE")]
        Fo,
        
        [System.Xml.Serialization.XmlEnumAttribute("SB")]
        [System.ComponentModel.DescriptionAttribute("WYSPY SALOMONA")]
        Sb,
        
        [System.Xml.Serialization.XmlEnumAttribute("ST")]
        [System.ComponentModel.DescriptionAttribute("WYSPY ŚWIĘTEGO TOMASZA I KSIĄŻĘCA")]
        St,
        
        [System.Xml.Serialization.XmlEnumAttribute("TC")]
        [System.ComponentModel.DescriptionAttribute("WYSPY TURKS I CAICOS")]
        Tc,
        
        [System.Xml.Serialization.XmlEnumAttribute("ZM")]
        [System.ComponentModel.DescriptionAttribute("ZAMBIA")]
        Zm,
        
        [System.Xml.Serialization.XmlEnumAttribute("CV")]
        [System.ComponentModel.DescriptionAttribute("ZIELONY PRZYLĄDEK")]
        Cv,
        
        [System.Xml.Serialization.XmlEnumAttribute("ZW")]
        [System.ComponentModel.DescriptionAttribute("ZIMBABWE")]
        Zw,
        
        [System.Xml.Serialization.XmlEnumAttribute("AE")]
        [System.ComponentModel.DescriptionAttribute("ZJEDNOCZONE EMIRATY ARABSKIE")]
        Ae,
        
        [System.Xml.Serialization.XmlEnumAttribute("XI")]
        [System.ComponentModel.DescriptionAttribute("ZJEDNOCZONE KRÓLESTWO (IRLANDIA PÓŁNOCNA)")]
        Xi,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("XmlSchemaClassGenerator", "3.0.1215.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute("TAdresZagranicznyKodKraju", AnonymousType=true, Namespace="http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/01/05/eD/DefinicjeTypy/")]
    public enum TAdresZagranicznyKodKraju {
        
        [System.Xml.Serialization.XmlEnumAttribute("AF")]
        Af,
        
        [System.Xml.Serialization.XmlEnumAttribute("AX")]
        Ax,
        
        [System.Xml.Serialization.XmlEnumAttribute("AL")]
        Al,
        
        [System.Xml.Serialization.XmlEnumAttribute("DZ")]
        Dz,
        
        [System.Xml.Serialization.XmlEnumAttribute("AD")]
        Ad,
        
        [System.Xml.Serialization.XmlEnumAttribute("AO")]
        Ao,
        
        [System.Xml.Serialization.XmlEnumAttribute("AI")]
        Ai,
        
        [System.Xml.Serialization.XmlEnumAttribute("AQ")]
        Aq,
        
        [System.Xml.Serialization.XmlEnumAttribute("AG")]
        Ag,
        
        [System.Xml.Serialization.XmlEnumAttribute("AN")]
        An,
        
        [System.Xml.Serialization.XmlEnumAttribute("SA")]
        Sa,
        
        [System.Xml.Serialization.XmlEnumAttribute("AR")]
        Ar,
        
        [System.Xml.Serialization.XmlEnumAttribute("AM")]
        Am,
        
        [System.Xml.Serialization.XmlEnumAttribute("AW")]
        Aw,
        
        [System.Xml.Serialization.XmlEnumAttribute("AU")]
        Au,
        
        [System.Xml.Serialization.XmlEnumAttribute("AT")]
        At,
        
        [System.Xml.Serialization.XmlEnumAttribute("AZ")]
        Az,
        
        [System.Xml.Serialization.XmlEnumAttribute("BS")]
        Bs,
        
        [System.Xml.Serialization.XmlEnumAttribute("BH")]
        Bh,
        
        [System.Xml.Serialization.XmlEnumAttribute("BD")]
        Bd,
        
        [System.Xml.Serialization.XmlEnumAttribute("BB")]
        Bb,
        
        [System.Xml.Serialization.XmlEnumAttribute("BE")]
        Be,
        
        [System.Xml.Serialization.XmlEnumAttribute("BZ")]
        Bz,
        
        [System.Xml.Serialization.XmlEnumAttribute("BJ")]
        Bj,
        
        [System.Xml.Serialization.XmlEnumAttribute("BM")]
        Bm,
        
        [System.Xml.Serialization.XmlEnumAttribute("BT")]
        Bt,
        
        [System.Xml.Serialization.XmlEnumAttribute("BY")]
        By,
        
        [System.Xml.Serialization.XmlEnumAttribute("BO")]
        Bo,
        
        [System.Xml.Serialization.XmlEnumAttribute("BQ")]
        Bq,
        
        [System.Xml.Serialization.XmlEnumAttribute("BA")]
        Ba,
        
        [System.Xml.Serialization.XmlEnumAttribute("BW")]
        Bw,
        
        [System.Xml.Serialization.XmlEnumAttribute("BR")]
        Br,
        
        [System.Xml.Serialization.XmlEnumAttribute("BN")]
        Bn,
        
        [System.Xml.Serialization.XmlEnumAttribute("IO")]
        Io,
        
        [System.Xml.Serialization.XmlEnumAttribute("BG")]
        Bg,
        
        [System.Xml.Serialization.XmlEnumAttribute("BF")]
        Bf,
        
        [System.Xml.Serialization.XmlEnumAttribute("BI")]
        Bi,
        
        [System.Xml.Serialization.XmlEnumAttribute("XC")]
        Xc,
        
        [System.Xml.Serialization.XmlEnumAttribute("CL")]
        Cl,
        
        [System.Xml.Serialization.XmlEnumAttribute("CN")]
        Cn,
        
        [System.Xml.Serialization.XmlEnumAttribute("HR")]
        Hr,
        
        [System.Xml.Serialization.XmlEnumAttribute("CW")]
        Cw,
        
        [System.Xml.Serialization.XmlEnumAttribute("CY")]
        Cy,
        
        [System.Xml.Serialization.XmlEnumAttribute("TD")]
        Td,
        
        [System.Xml.Serialization.XmlEnumAttribute("ME")]
        Me,
        
        [System.Xml.Serialization.XmlEnumAttribute("DK")]
        Dk,
        
        [System.Xml.Serialization.XmlEnumAttribute("DM")]
        Dm,
        
        [System.Xml.Serialization.XmlEnumAttribute("DO")]
        Do,
        
        [System.Xml.Serialization.XmlEnumAttribute("DJ")]
        Dj,
        
        [System.Xml.Serialization.XmlEnumAttribute("EG")]
        Eg,
        
        [System.Xml.Serialization.XmlEnumAttribute("EC")]
        Ec,
        
        [System.Xml.Serialization.XmlEnumAttribute("ER")]
        Er,
        
        [System.Xml.Serialization.XmlEnumAttribute("EE")]
        Ee,
        
        [System.Xml.Serialization.XmlEnumAttribute("ET")]
        Et,
        
        [System.Xml.Serialization.XmlEnumAttribute("FK")]
        Fk,
        
        [System.Xml.Serialization.XmlEnumAttribute("FJ")]
        Fj,
        
        [System.Xml.Serialization.XmlEnumAttribute("PH")]
        Ph,
        
        [System.Xml.Serialization.XmlEnumAttribute("FI")]
        Fi,
        
        [System.Xml.Serialization.XmlEnumAttribute("FR")]
        Fr,
        
        [System.Xml.Serialization.XmlEnumAttribute("TF")]
        Tf,
        
        [System.Xml.Serialization.XmlEnumAttribute("GA")]
        Ga,
        
        [System.Xml.Serialization.XmlEnumAttribute("GM")]
        Gm,
        
        [System.Xml.Serialization.XmlEnumAttribute("GH")]
        Gh,
        
        [System.Xml.Serialization.XmlEnumAttribute("GI")]
        Gi,
        
        [System.Xml.Serialization.XmlEnumAttribute("GR")]
        Gr,
        
        [System.Xml.Serialization.XmlEnumAttribute("GD")]
        Gd,
        
        [System.Xml.Serialization.XmlEnumAttribute("GL")]
        Gl,
        
        [System.Xml.Serialization.XmlEnumAttribute("GE")]
        Ge,
        
        [System.Xml.Serialization.XmlEnumAttribute("GU")]
        Gu,
        
        [System.Xml.Serialization.XmlEnumAttribute("GG")]
        Gg,
        
        [System.Xml.Serialization.XmlEnumAttribute("GY")]
        Gy,
        
        [System.Xml.Serialization.XmlEnumAttribute("GF")]
        Gf,
        
        [System.Xml.Serialization.XmlEnumAttribute("GP")]
        Gp,
        
        [System.Xml.Serialization.XmlEnumAttribute("GT")]
        Gt,
        
        [System.Xml.Serialization.XmlEnumAttribute("GN")]
        Gn,
        
        [System.Xml.Serialization.XmlEnumAttribute("GQ")]
        Gq,
        
        [System.Xml.Serialization.XmlEnumAttribute("GW")]
        Gw,
        
        [System.Xml.Serialization.XmlEnumAttribute("HT")]
        Ht,
        
        [System.Xml.Serialization.XmlEnumAttribute("ES")]
        Es,
        
        [System.Xml.Serialization.XmlEnumAttribute("HN")]
        Hn,
        
        [System.Xml.Serialization.XmlEnumAttribute("HK")]
        Hk,
        
        [System.Xml.Serialization.XmlEnumAttribute("IN")]
        In,
        
        [System.Xml.Serialization.XmlEnumAttribute("ID")]
        Id,
        
        [System.Xml.Serialization.XmlEnumAttribute("IQ")]
        Iq,
        
        [System.Xml.Serialization.XmlEnumAttribute("IR")]
        Ir,
        
        [System.Xml.Serialization.XmlEnumAttribute("IE")]
        Ie,
        
        [System.Xml.Serialization.XmlEnumAttribute("IS")]
        Is,
        
        [System.Xml.Serialization.XmlEnumAttribute("IL")]
        Il,
        
        [System.Xml.Serialization.XmlEnumAttribute("JM")]
        Jm,
        
        [System.Xml.Serialization.XmlEnumAttribute("JP")]
        Jp,
        
        [System.Xml.Serialization.XmlEnumAttribute("YE")]
        Ye,
        
        [System.Xml.Serialization.XmlEnumAttribute("JE")]
        Je,
        
        [System.Xml.Serialization.XmlEnumAttribute("JO")]
        Jo,
        
        [System.Xml.Serialization.XmlEnumAttribute("KY")]
        Ky,
        
        [System.Xml.Serialization.XmlEnumAttribute("KH")]
        Kh,
        
        [System.Xml.Serialization.XmlEnumAttribute("CM")]
        Cm,
        
        [System.Xml.Serialization.XmlEnumAttribute("CA")]
        Ca,
        
        [System.Xml.Serialization.XmlEnumAttribute("QA")]
        Qa,
        
        [System.Xml.Serialization.XmlEnumAttribute("KZ")]
        Kz,
        
        [System.Xml.Serialization.XmlEnumAttribute("KE")]
        Ke,
        
        [System.Xml.Serialization.XmlEnumAttribute("KG")]
        Kg,
        
        [System.Xml.Serialization.XmlEnumAttribute("KI")]
        Ki,
        
        [System.Xml.Serialization.XmlEnumAttribute("CO")]
        Co,
        
        [System.Xml.Serialization.XmlEnumAttribute("KM")]
        Km,
        
        [System.Xml.Serialization.XmlEnumAttribute("CG")]
        Cg,
        
        [System.Xml.Serialization.XmlEnumAttribute("CD")]
        Cd,
        
        [System.Xml.Serialization.XmlEnumAttribute("KP")]
        Kp,
        
        [System.Xml.Serialization.XmlEnumAttribute("XK")]
        Xk,
        
        [System.Xml.Serialization.XmlEnumAttribute("CR")]
        Cr,
        
        [System.Xml.Serialization.XmlEnumAttribute("CU")]
        Cu,
        
        [System.Xml.Serialization.XmlEnumAttribute("KW")]
        Kw,
        
        [System.Xml.Serialization.XmlEnumAttribute("LA")]
        La,
        
        [System.Xml.Serialization.XmlEnumAttribute("LS")]
        Ls,
        
        [System.Xml.Serialization.XmlEnumAttribute("LB")]
        Lb,
        
        [System.Xml.Serialization.XmlEnumAttribute("LR")]
        Lr,
        
        [System.Xml.Serialization.XmlEnumAttribute("LY")]
        Ly,
        
        [System.Xml.Serialization.XmlEnumAttribute("LI")]
        Li,
        
        [System.Xml.Serialization.XmlEnumAttribute("LT")]
        Lt,
        
        [System.Xml.Serialization.XmlEnumAttribute("LV")]
        Lv,
        
        [System.Xml.Serialization.XmlEnumAttribute("LU")]
        Lu,
        
        [System.Xml.Serialization.XmlEnumAttribute("MK")]
        Mk,
        
        [System.Xml.Serialization.XmlEnumAttribute("MG")]
        Mg,
        
        [System.Xml.Serialization.XmlEnumAttribute("YT")]
        Yt,
        
        [System.Xml.Serialization.XmlEnumAttribute("MO")]
        Mo,
        
        [System.Xml.Serialization.XmlEnumAttribute("MW")]
        Mw,
        
        [System.Xml.Serialization.XmlEnumAttribute("MV")]
        Mv,
        
        [System.Xml.Serialization.XmlEnumAttribute("MY")]
        My,
        
        [System.Xml.Serialization.XmlEnumAttribute("ML")]
        Ml,
        
        [System.Xml.Serialization.XmlEnumAttribute("MT")]
        Mt,
        
        [System.Xml.Serialization.XmlEnumAttribute("MP")]
        Mp,
        
        [System.Xml.Serialization.XmlEnumAttribute("MA")]
        Ma,
        
        [System.Xml.Serialization.XmlEnumAttribute("MQ")]
        Mq,
        
        [System.Xml.Serialization.XmlEnumAttribute("MR")]
        Mr,
        
        [System.Xml.Serialization.XmlEnumAttribute("MU")]
        Mu,
        
        [System.Xml.Serialization.XmlEnumAttribute("MX")]
        Mx,
        
        [System.Xml.Serialization.XmlEnumAttribute("XL")]
        Xl,
        
        [System.Xml.Serialization.XmlEnumAttribute("FM")]
        Fm,
        
        [System.Xml.Serialization.XmlEnumAttribute("UM")]
        Um,
        
        [System.Xml.Serialization.XmlEnumAttribute("MD")]
        Md,
        
        [System.Xml.Serialization.XmlEnumAttribute("MC")]
        Mc,
        
        [System.Xml.Serialization.XmlEnumAttribute("MN")]
        Mn,
        
        [System.Xml.Serialization.XmlEnumAttribute("MS")]
        Ms,
        
        [System.Xml.Serialization.XmlEnumAttribute("MZ")]
        Mz,
        
        [System.Xml.Serialization.XmlEnumAttribute("MM")]
        Mm,
        
        [System.Xml.Serialization.XmlEnumAttribute("NA")]
        Na,
        
        [System.Xml.Serialization.XmlEnumAttribute("NR")]
        Nr,
        
        [System.Xml.Serialization.XmlEnumAttribute("NP")]
        Np,
        
        [System.Xml.Serialization.XmlEnumAttribute("NL")]
        Nl,
        
        [System.Xml.Serialization.XmlEnumAttribute("DE")]
        De,
        
        [System.Xml.Serialization.XmlEnumAttribute("NE")]
        Ne,
        
        [System.Xml.Serialization.XmlEnumAttribute("NG")]
        Ng,
        
        [System.Xml.Serialization.XmlEnumAttribute("NI")]
        Ni,
        
        [System.Xml.Serialization.XmlEnumAttribute("NU")]
        Nu,
        
        [System.Xml.Serialization.XmlEnumAttribute("NF")]
        Nf,
        
        [System.Xml.Serialization.XmlEnumAttribute("NO")]
        No,
        
        [System.Xml.Serialization.XmlEnumAttribute("NC")]
        Nc,
        
        [System.Xml.Serialization.XmlEnumAttribute("NZ")]
        Nz,
        
        [System.Xml.Serialization.XmlEnumAttribute("PS")]
        Ps,
        
        [System.Xml.Serialization.XmlEnumAttribute("OM")]
        Om,
        
        [System.Xml.Serialization.XmlEnumAttribute("PK")]
        Pk,
        
        [System.Xml.Serialization.XmlEnumAttribute("PW")]
        Pw,
        
        [System.Xml.Serialization.XmlEnumAttribute("PA")]
        Pa,
        
        [System.Xml.Serialization.XmlEnumAttribute("PG")]
        Pg,
        
        [System.Xml.Serialization.XmlEnumAttribute("PY")]
        Py,
        
        [System.Xml.Serialization.XmlEnumAttribute("PE")]
        Pe,
        
        [System.Xml.Serialization.XmlEnumAttribute("PN")]
        Pn,
        
        [System.Xml.Serialization.XmlEnumAttribute("PF")]
        Pf,
        
        [System.Xml.Serialization.XmlEnumAttribute("GS")]
        Gs,
        
        [System.Xml.Serialization.XmlEnumAttribute("PT")]
        Pt,
        
        [System.Xml.Serialization.XmlEnumAttribute("PR")]
        Pr,
        
        [System.Xml.Serialization.XmlEnumAttribute("CF")]
        Cf,
        
        [System.Xml.Serialization.XmlEnumAttribute("CZ")]
        Cz,
        
        [System.Xml.Serialization.XmlEnumAttribute("KR")]
        Kr,
        
        [System.Xml.Serialization.XmlEnumAttribute("ZA")]
        Za,
        
        [System.Xml.Serialization.XmlEnumAttribute("RE")]
        Re,
        
        [System.Xml.Serialization.XmlEnumAttribute("RU")]
        Ru,
        
        [System.Xml.Serialization.XmlEnumAttribute("RO")]
        Ro,
        
        [System.Xml.Serialization.XmlEnumAttribute("RW")]
        Rw,
        
        [System.Xml.Serialization.XmlEnumAttribute("EH")]
        Eh,
        
        [System.Xml.Serialization.XmlEnumAttribute("BL")]
        Bl,
        
        [System.Xml.Serialization.XmlEnumAttribute("KN")]
        Kn,
        
        [System.Xml.Serialization.XmlEnumAttribute("LC")]
        Lc,
        
        [System.Xml.Serialization.XmlEnumAttribute("MF")]
        Mf,
        
        [System.Xml.Serialization.XmlEnumAttribute("VC")]
        Vc,
        
        [System.Xml.Serialization.XmlEnumAttribute("SV")]
        Sv,
        
        [System.Xml.Serialization.XmlEnumAttribute("WS")]
        Ws,
        
        [System.Xml.Serialization.XmlEnumAttribute("AS")]
        As,
        
        [System.Xml.Serialization.XmlEnumAttribute("SM")]
        Sm,
        
        [System.Xml.Serialization.XmlEnumAttribute("SN")]
        Sn,
        
        [System.Xml.Serialization.XmlEnumAttribute("RS")]
        Rs,
        
        [System.Xml.Serialization.XmlEnumAttribute("SC")]
        Sc,
        
        [System.Xml.Serialization.XmlEnumAttribute("SL")]
        Sl,
        
        [System.Xml.Serialization.XmlEnumAttribute("SG")]
        Sg,
        
        [System.Xml.Serialization.XmlEnumAttribute("SK")]
        Sk,
        
        [System.Xml.Serialization.XmlEnumAttribute("SI")]
        Si,
        
        [System.Xml.Serialization.XmlEnumAttribute("SO")]
        So,
        
        [System.Xml.Serialization.XmlEnumAttribute("LK")]
        Lk,
        
        [System.Xml.Serialization.XmlEnumAttribute("PM")]
        Pm,
        
        [System.Xml.Serialization.XmlEnumAttribute("US")]
        Us,
        
        [System.Xml.Serialization.XmlEnumAttribute("SZ")]
        Sz,
        
        [System.Xml.Serialization.XmlEnumAttribute("SD")]
        Sd,
        
        [System.Xml.Serialization.XmlEnumAttribute("SS")]
        Ss,
        
        [System.Xml.Serialization.XmlEnumAttribute("SR")]
        Sr,
        
        [System.Xml.Serialization.XmlEnumAttribute("SJ")]
        Sj,
        
        [System.Xml.Serialization.XmlEnumAttribute("SH")]
        Sh,
        
        [System.Xml.Serialization.XmlEnumAttribute("SY")]
        Sy,
        
        [System.Xml.Serialization.XmlEnumAttribute("CH")]
        Ch,
        
        [System.Xml.Serialization.XmlEnumAttribute("SE")]
        Se,
        
        [System.Xml.Serialization.XmlEnumAttribute("TJ")]
        Tj,
        
        [System.Xml.Serialization.XmlEnumAttribute("TH")]
        Th,
        
        [System.Xml.Serialization.XmlEnumAttribute("TW")]
        Tw,
        
        [System.Xml.Serialization.XmlEnumAttribute("TZ")]
        Tz,
        
        [System.Xml.Serialization.XmlEnumAttribute("TG")]
        Tg,
        
        [System.Xml.Serialization.XmlEnumAttribute("TK")]
        Tk,
        
        [System.Xml.Serialization.XmlEnumAttribute("TO")]
        To,
        
        [System.Xml.Serialization.XmlEnumAttribute("TT")]
        Tt,
        
        [System.Xml.Serialization.XmlEnumAttribute("TN")]
        Tn,
        
        [System.Xml.Serialization.XmlEnumAttribute("TR")]
        Tr,
        
        [System.Xml.Serialization.XmlEnumAttribute("TM")]
        Tm,
        
        [System.Xml.Serialization.XmlEnumAttribute("TV")]
        Tv,
        
        [System.Xml.Serialization.XmlEnumAttribute("UG")]
        Ug,
        
        [System.Xml.Serialization.XmlEnumAttribute("UA")]
        Ua,
        
        [System.Xml.Serialization.XmlEnumAttribute("UY")]
        Uy,
        
        [System.Xml.Serialization.XmlEnumAttribute("UZ")]
        Uz,
        
        [System.Xml.Serialization.XmlEnumAttribute("VU")]
        Vu,
        
        [System.Xml.Serialization.XmlEnumAttribute("WF")]
        Wf,
        
        [System.Xml.Serialization.XmlEnumAttribute("VA")]
        Va,
        
        [System.Xml.Serialization.XmlEnumAttribute("HU")]
        Hu,
        
        [System.Xml.Serialization.XmlEnumAttribute("VE")]
        Ve,
        
        [System.Xml.Serialization.XmlEnumAttribute("GB")]
        Gb,
        
        [System.Xml.Serialization.XmlEnumAttribute("VN")]
        Vn,
        
        [System.Xml.Serialization.XmlEnumAttribute("IT")]
        It,
        
        [System.Xml.Serialization.XmlEnumAttribute("TL")]
        Tl,
        
        [System.Xml.Serialization.XmlEnumAttribute("CI")]
        Ci,
        
        [System.Xml.Serialization.XmlEnumAttribute("BV")]
        Bv,
        
        [System.Xml.Serialization.XmlEnumAttribute("CX")]
        Cx,
        
        [System.Xml.Serialization.XmlEnumAttribute("IM")]
        Im,
        
        [System.Xml.Serialization.XmlEnumAttribute("SX")]
        Sx,
        
        [System.Xml.Serialization.XmlEnumAttribute("CK")]
        Ck,
        
        [System.Xml.Serialization.XmlEnumAttribute("VI")]
        Vi,
        
        [System.Xml.Serialization.XmlEnumAttribute("VG")]
        Vg,
        
        [System.Xml.Serialization.XmlEnumAttribute("HM")]
        Hm,
        
        [System.Xml.Serialization.XmlEnumAttribute("CC")]
        Cc,
        
        [System.Xml.Serialization.XmlEnumAttribute("MH")]
        Mh,
        
        [System.Xml.Serialization.XmlEnumAttribute("FO")]
        Fo,
        
        [System.Xml.Serialization.XmlEnumAttribute("SB")]
        Sb,
        
        [System.Xml.Serialization.XmlEnumAttribute("ST")]
        St,
        
        [System.Xml.Serialization.XmlEnumAttribute("TC")]
        Tc,
        
        [System.Xml.Serialization.XmlEnumAttribute("ZM")]
        Zm,
        
        [System.Xml.Serialization.XmlEnumAttribute("CV")]
        Cv,
        
        [System.Xml.Serialization.XmlEnumAttribute("ZW")]
        Zw,
        
        [System.Xml.Serialization.XmlEnumAttribute("AE")]
        Ae,
        
        [System.Xml.Serialization.XmlEnumAttribute("XI")]
        Xi,
    }
}
