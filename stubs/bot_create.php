<?php // Stand-in for the bot hosting's bot_create.php: writes the new bot instance's settings.
[, $id, $address, $name, $password] = $argv + array_fill(0, 5, '');
if ($id === '' || $address === '' || $name === '')
    exit("usage: bot_create.php <botID> <address> <name> <server password>\n");
$line = fn($key, $value) => "$key = " . json_encode($value, JSON_UNESCAPED_SLASHES | JSON_UNESCAPED_UNICODE) . "\n";
file_put_contents(__DIR__ . "/bots/$id.toml", $line('address', $address) . $line('name', $name) . $line('serverpw', $password));
echo "Created bot $id: $name\n";
