/*
 * Builds a fixed tree of Category nodes in the constructor and exposes it as the Categories
 * collection for binding. The tree has one root with seven groups under it. Leaves sit one or two
 * levels below those groups, so the deepest path has four levels. No input is read, and within
 * this class nothing alters the tree after construction, though anyone holding the collection
 * reference can still change its items.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VR.Tool.WpfApp.Models;
using Selvelix.WPF.Utils.ViewModels;

namespace VR.Tool.WpfApp.ViewModels;

/// <summary>
/// Holds one collection property, filled once by the constructor and replaceable only from inside
/// this class.
/// </summary>
public class DeviceOverviewViewModel : ViewModelBase
{
    /// <summary>
    /// Backing field for Categories; read directly by the getter and written only through
    /// SetProperty in the private setter.
    /// </summary>
    private ObservableCollection<Category> _categories;

    /// <summary>
    /// Assigns through the Categories property rather than the field, so even the initial tree
    /// passes through the base class's SetProperty. Each ObservableCollection is built from a
    /// temporary List whose items are copied into it; the list itself is not kept.
    /// </summary>
    public DeviceOverviewViewModel()
    {
        // Across the whole tree Enabled follows one pattern: nodes that have Subcategories are
        // false, and nodes without them are true. InfoCaption is assigned on every leaf and on the
        // root, but left unassigned on the intermediate groups.
        Categories = new ObservableCollection<Category>(new List<Category>
        {
            new Category
            {
                // Sole top-level entry; every other node sits inside its Subcategories, so a view
                // bound to Categories shows a single root item.
                Caption = "XTAL",
                Enabled = false,
                InfoCaption = "dsdadsda",
                Subcategories = new ObservableCollection<Category>(new List<Category>
                {
                    new Category
                    {
                        // First of seven groups directly under the root; most hold only leaves,
                        // but Sound and Accessories each contain a further nested group.
                        Caption = "Internal sensors",
                        Enabled = false,
                        Subcategories = new ObservableCollection<Category>(new List<Category>
                        {
                            new Category
                            {
                                Caption = "IMU",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            },
                        })
                    },
                    new Category
                    {
                        Caption = "Tracking",
                        Enabled = false,
                        Subcategories = new ObservableCollection<Category>(new List<Category>
                        {
                            new Category
                            {
                                // Captions are not unique: TreeLabel appears here and twice under
                                // Accessories, once as a leaf and once as a group, so code that
                                // finds a node by Caption alone cannot tell them apart.
                                Caption = "Lighthouse",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            },
                            new Category
                            {
                                Caption = "TreeLabel",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            }
                        })
                    },
                    new Category
                    {
                        Caption = "Hands",
                        Enabled = false,
                        Subcategories = new ObservableCollection<Category>(new List<Category>
                        {
                            new Category
                            {
                                Caption = "Ultraleap",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            }
                        })
                    },
                    new Category
                    {
                        Caption = "",
                        Enabled = false,
                        Subcategories = new ObservableCollection<Category>(new List<Category>
                        {
                            new Category
                            {
                                Caption = "Eye cam left",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            },
                            new Category
                            {
                                Caption = "Eye cam right",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            }
                        })
                    },
                    new Category
                    {
                        Caption = "Mixed reality",
                        Enabled = false,
                        Subcategories = new ObservableCollection<Category>(new List<Category>
                        {
                            new Category
                            {
                                Caption = "MR cam left",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            },
                            new Category
                            {
                                Caption = "MR cam right",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            }
                        })
                    },
                    new Category
                    {
                        Caption = "Sound",
                        Enabled = false,
                        Subcategories = new ObservableCollection<Category>(new List<Category>
                        {
                            new Category
                            {
                                // Intermediate group one level below Sound, which makes Microphone
                                // and Audio output fourth-level nodes: root, Sound, Sound card,
                                // leaf.
                                Caption = "Sound card",
                                Enabled = false,
                                Subcategories = new ObservableCollection<Category>(new List<Category>
                                {
                                    new Category
                                    {
                                        Caption = "Microphone",
                                        Enabled = true,
                                        InfoCaption = "TestInfoCaption"
                                    },new Category
                                    {
                                        Caption = "Audio output",
                                        Enabled = true,
                                        InfoCaption = "TestInfoCaption"
                                    }
                                })
                            }
                        })
                    },
                    new Category
                    {
                        Caption = "Accessories",
                        Enabled = false,
                        Subcategories = new ObservableCollection<Category>(new List<Category>
                        {
                            new Category
                            {
                                Caption = "TreeLabel",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            },
                            new Category
                            {
                                Caption = "Controllers",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            },
                            new Category
                            {
                                Caption = "VR Link adapter",
                                Enabled = true,
                                InfoCaption = "TestInfoCaption"
                            },
                            new Category
                            {
                                Caption = "TreeLabel",
                                Enabled = false,
                                Subcategories = new ObservableCollection<Category>(new List<Category>
                                {
                                    new Category
                                    {
                                        // Deepest leaves on this branch, reached as root,
                                        // Accessories, TreeLabel, leaf; counting these, the tree
                                        // holds fifteen leaves in total.
                                        Caption = "Controller dongle left",
                                        Enabled = true,
                                        InfoCaption = "TestInfoCaption"
                                    },new Category
                                    {
                                        Caption = "Controller dongle right",
                                        Enabled = true,
                                        InfoCaption = "TestInfoCaption"
                                    }
                                })
                            }
                        })
                    }
                })
            }
        });
    }

    /// <summary>
    /// Exposes the tree to bindings; the getter returns the same collection instance each time, so
    /// callers can add or remove items, while replacing the whole collection is limited to this
    /// class.
    /// </summary>
    public ObservableCollection<Category> Categories
    {
        get => _categories;
        // The base class's SetProperty receives the backing field by reference and performs the
        // assignment of the new collection.
        private set => SetProperty(ref _categories, value);
    }
}
