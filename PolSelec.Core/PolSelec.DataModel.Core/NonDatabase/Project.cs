/*
 * Keeps one Project's name, Bearbeiter, Beschreibung, ApplicationVersion, two optional timestamps
 * and two lists in private fields behind plain get/set properties, with no validation.
 */
using System;
using System.Collections.Generic;

namespace PolSelec.DataModel.Core.NonDatabase{
public class Project
{
    private string _applicationVersion;

    private string _bearbeiter;

    private string _beschreibung;

    /// <summary>
    /// Both list fields start as empty lists, so a new Project returns no null from its list
    /// getters unless a setter stores null.
    /// </summary>
    private List<string> _bevorzugteWerkstoffe = new List<string>();

    /// <summary>
    /// Null until set; nothing orders Erzeugt against LetzteBearbeitung.
    /// </summary>
    private DateTime? _erzeugt;

    private DateTime? _letzteBearbeitung;

    private string _projectName;

    private List<long> _selectedCriteriaList = new List<long>();

    public string ApplicationVersion
    {
        get => _applicationVersion; 
        set => _applicationVersion = value;
    }

    public string Bearbeiter
    {
        get => _bearbeiter;
        set => _bearbeiter = value;
    }

    public string Beschreibung
    {
        get => _beschreibung; 
        set => _beschreibung = value;
    }

    /// <summary>
    /// The getter hands out the stored list itself, so adding to it changes this Project.
    /// </summary>
    public List<string> BevorzugteWerkstoffe { get => _bevorzugteWerkstoffe; set => _bevorzugteWerkstoffe = value; }

    public DateTime? Erzeugt
    {
        get => _erzeugt;
        set => _erzeugt = value;
    }

    public DateTime? LetzteBearbeitung
    {
        get => _letzteBearbeitung; 
        set => _letzteBearbeitung = value;
    }

    public string ProjectName
    {
        get => _projectName;
        set => _projectName = value;
    }

    public List<long> SelectedCriteriaList { get => _selectedCriteriaList; set => _selectedCriteriaList = value; }
}
}
